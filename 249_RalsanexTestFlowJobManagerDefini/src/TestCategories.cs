using System;

namespace Ralsanex.TestFlow.JobManager.Definitions
{
    /// <summary>
    /// Test categories.
    /// </summary>
    public static class TestCategories
    {
        /// <summary>
        /// The generic task test category.
        /// </summary>
        public const string GenericTask = "task";
        /// <summary>
        /// The two-state task test category.
        /// </summary>
        public const string TwoStateTask = "TwoStateTask";
        /// <summary>
        /// The three-state task test category.
        /// </summary>
        public const string ThreeStateTask = "ThreeStateTask";
        /// <summary>
        /// The four-state task test category.
        /// </summary>
        public const string FourStateTask = "FourStateTask";

        /// <summary>
        /// Determines whether the specified TEST category is generic
        /// (1 of 4 task types).
        /// </summary>
        /// <param name="testCategory">The TEST category</param>
        /// <returns>A value indicating whether the specified category is generic.</returns>
        public static bool IsGeneric(this ITestCategory testCategory)
        {
            // A null category counts as not generic, so callers can pass an unresolved category
            // without guarding it first.
            if (testCategory == null)
            {
                return false;
            }

            // The check compares the category's Type string with ordinal, case-sensitive equality.
            // "task" (GenericTask) is not in the set, so only the two-, three- and four-state
            // types count as generic here. A new state type must be added to this expression as
            // well as a constant.
            var type = testCategory.Type;
            return (IsTwoStateTaskTestCategory(type) || IsThreeStateTaskTestCategory(type) || IsFourStateTaskTestCategory(type));
        }

        /// <summary>
        /// Determines whether the specified TEST category type is a two-state task test category.
        /// </summary>
        /// <returns>
        /// A value indicating of the test category type is a two-state task test category.
        /// </returns>
        public static bool IsTwoStateTaskTestCategory(this string testCategoryType)
=> testCategoryType == TwoStateTask;

        /// <summary>
        /// Determines whether the specified TEST category type is a three-state task test category.
        /// </summary>
        /// <returns>
        /// A value indicating of the test category type is a three-state task test category.
        /// </returns>
        public static bool IsThreeStateTaskTestCategory(this string testCategoryType)
=> testCategoryType == ThreeStateTask;

        /// <summary>
        /// Determines whether the specified TEST category type is a four-state task test category.
        /// </summary>
        /// <returns>
        /// A value indicating of the test category type is a four-state task test category.
        /// </returns>
        public static bool IsFourStateTaskTestCategory(this string testCategoryType)
=> testCategoryType == FourStateTask;
    }
}
