/*
 * Compares the runtime types of two objects: the result is true only when both are non-null and of
 * exactly the same type, so a subclass instance never matches its base.
 */
namespace xslfo.utils.helpers {
    public class ClassHelper {
        private ClassHelper() {
        }
        public static bool sameClass(object first, object second) {
            if (first == null || second == null) {
                return false;
            }
            if (first.GetType().Equals(second.GetType())) {
                return true;
            }
            return false;
        }
    }
}
