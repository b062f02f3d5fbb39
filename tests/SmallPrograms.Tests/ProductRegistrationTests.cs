using System;
using System.Reflection;
using Microsoft.Win32;
using Xunit;

namespace SmallPrograms.Tests
{
    /// <summary>
    /// The product registration's reminder flags (031), kept in HKCU Software\Ralsanex\ProductRegistration.
    /// </summary>
    public class ProductRegistrationTests
    {
        private static readonly Type App = Assembly.Load("ProductRegistrationApplication").GetType("ProductRegistrationApplication.ProductRegistrationApp");

        private static object Invoke(string method, params object[] args)
        {
            return App.GetMethod(method, BindingFlags.Public | BindingFlags.Static).Invoke(null, args);
        }

        private static bool Flag(string property)
        {
            return (bool)App.GetProperty(property, BindingFlags.Public | BindingFlags.Static).GetValue(null);
        }

        [Fact]
        public void RemindMeLaterAndShowWindowAreKeptSeparatelyInTheUsersRegistry()
        {
            Registry.CurrentUser.DeleteSubKeyTree(@"Software\Ralsanex\ProductRegistration", false);
            Assert.False(Flag("IsShowRegistrationWindow"));

            Invoke("SetRemindMe", true);
            Invoke("SetShowWindow", false);
            Assert.True(Flag("IsShowRegistrationWindow"));
            Assert.False(Flag("IsShowWindow"));

            Invoke("SetRemindMe", false);
            Invoke("SetShowWindow", true);
            Assert.False(Flag("IsShowRegistrationWindow"));
            Assert.True(Flag("IsShowWindow"));
            Assert.Equal(1, Registry.CurrentUser.OpenSubKey(@"Software\Ralsanex\ProductRegistration").GetValue("ShowWindow"));
        }
    }
}
