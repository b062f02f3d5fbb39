/*
 * Behavior that mirrors the attached element's BindingContext onto itself, so bindings declared on
 * the behavior resolve against the same data as the element. On attach it stores the element in
 * AssociatedObject and copies the element's current context, if any. It then follows later changes
 * through the element's BindingContextChanged event until detaching.
 */
using System;
using Xamarin.Forms;

namespace Ralsanex.Common.Mobile.Views.Behaviors
{
    /// <summary>
    /// å°‡éœ€è¦ BindingContext ä¾†é€²è¡Œè³‡æ–™çµ‚ç¹«æ™‚çš„å‹•ä½œæ¨¡å¼æŠ½è±¡é¡žåˆ¥ã€‚
    /// </summary>
    public class BehaviorBase<T> : Behavior<T> where T : BindableObject
    {
        #region Properties

        /// <summary>
        /// å–å¾—é™„åŠ çš„ç‰©ä»¶ã€‚
        /// </summary>
        public T AssociatedObject { get; private set; }

        #endregion Properties

        #region Overrides of Behavior<T>

        /// <summary>
        /// åŸ·è¡Œæ™‚ï¼Œä¸²æŽ¥è¡Œç‚ºçµ¦æŒ‡å®šçš„è¦–åœ–å…ƒä»¶ã€‚
        /// </summary>
        /// <param name="bindable">æŒ‡å®šçš„è¦–åœ–å…ƒä»¶ã€‚</param>
        protected override void OnAttachedTo(T bindable)
        {
            base.OnAttachedTo(bindable);
            AssociatedObject = bindable;

            // A null context is not copied. The behavior's own context stays as it is until the
            // element raises BindingContextChanged.
            if(bindable.BindingContext != null)
                BindingContext = bindable.BindingContext;

            bindable.BindingContextChanged += OnBindingContextChanged;
        }

        /// <summary>
        /// åŸ·è¡Œæ™‚ï¼Œå¾žæŒ‡å®šçš„è¦–åœ–å…ƒä»¶ä¸­åˆ†é›¢è¡Œç‚ºã€‚
        /// </summary>
        /// <param name="bindable">æŒ‡å®šçš„è¦–åœ–å…ƒä»¶ã€‚</param>
        protected override void OnDetachingFrom(T bindable)
        {
            base.OnDetachingFrom(bindable);
            // Unhooked before AssociatedObject is cleared, so no later element event reaches
            // OnBindingContextChanged after detaching.
            bindable.BindingContextChanged -= OnBindingContextChanged;
            AssociatedObject = null;
        }

        /// <summary>
        /// ç•¶é ˜åŸŸè³‡æ–™çš„å…§å®¹æ”¹è®Šæ™‚è§¸ç™¼ã€‚
        /// </summary>
        /// <param name="sender">äº‹ä»¶ç™¼å‹•è€…ã€‚</param>
        /// <param name="e">äº‹ä»¶åƒæ•¸ã€‚</param>
        private void OnBindingContextChanged(object sender, EventArgs e)
        {
            // Forwards the element's event to the override, which rereads the element's context.
            OnBindingContextChanged();
        }

        /// <summary>
        /// é ˜åŸŸè³‡æ–™æ”¹è®Šå¾Œè§¸ç™¼çš„äº‹ä»¶ã€‚
        /// </summary>
        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            // Reads from AssociatedObject rather than from event data, so it always takes the
            // element's current context.
            BindingContext = AssociatedObject.BindingContext;
        }

        #endregion Overrides of Behavior<T>
    }
}
