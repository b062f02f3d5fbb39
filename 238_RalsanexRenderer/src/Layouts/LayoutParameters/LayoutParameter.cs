/*
 * Gives every layout parameter one abstract base type. The generic subclass wraps a single
 * read-write value of any type, such as the Padding or LinearLayoutHint values that LinearLayout
 * looks up.
 */
namespace Ralsanex.Renderer.Layouts.LayoutParameters
{
    public abstract class LayoutParameter
    {
        protected LayoutParameter()
        {
        }
    }

    public class LayoutParameter<T> : LayoutParameter
    {
        private T value;

        public LayoutParameter(T value)
        {
            this.value = value;
        }

        public T Value 
        { 
            get
            {
                return this.value;
            }
            set
            {
                this.value = value;
            }
        }
    }
}
