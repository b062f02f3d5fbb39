/*
 * Presents ten user-defined loop codes and keeps them in step with a persistent settings model;
 * each code is made of a name, a loop-up bit pattern and a loop-down bit pattern. Model data comes
 * in through OnUserDefinedLoopCodeHandler, which writes the names straight into the view. It then
 * pushes each pattern, with a 3-to-16-digit range, into its text item presenter, found through two
 * dictionaries keyed by slot. Edits go out through one callback per field, and each callback
 * rebuilds the whole slot: it takes the edited value plus the current view text of the slot's
 * other two fields, parses the binary strings, and sends name, values and bit counts in one
 * SetUserLoopcode call. The view text is therefore the shared state between the three fields of a
 * slot, and OnRegisterViewItemPresenter must fill the dictionaries before model data arrives, or
 * no pattern is shown.
 */
using System;
using System.Collections.Generic;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework.TextInput;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.DsnPdh.Properties;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    /// <summary>
    /// Page presenter for the user loop code settings; ViewItemPresenterFactory and
    /// ModelDistributionOrder, used below but not declared here, come from the
    /// DbModelApplicationViewPresenter base class.
    /// </summary>
    public class Ds1LoopCodeConfigPresenter : DbModelApplicationViewPresenter
    {
        /// <summary>
        /// Presenters for the ten loop-up pattern fields, created in OnRegisterViewItemPresenter;
        /// field N wraps the view's LoopUpEntryN and belongs to
        /// LoopcodeIdPersistent.InBandUserLoopcodeN.
        /// </summary>
        private IDbDataValueTextViewItemPresenter m_loopUpEntry1ViewItemPresenter;
        private IDbDataValueTextViewItemPresenter m_loopUpEntry2ViewItemPresenter;
        private IDbDataValueTextViewItemPresenter m_loopUpEntry3ViewItemPresenter;
        private IDbDataValueTextViewItemPresenter m_loopUpEntry4ViewItemPresenter;
        private IDbDataValueTextViewItemPresenter m_loopUpEntry5ViewItemPresenter;
        private IDbDataValueTextViewItemPresenter m_loopUpEntry6ViewItemPresenter;
        private IDbDataValueTextViewItemPresenter m_loopUpEntry7ViewItemPresenter;
        private IDbDataValueTextViewItemPresenter m_loopUpEntry8ViewItemPresenter;
        private IDbDataValueTextViewItemPresenter m_loopUpEntry9ViewItemPresenter;
        private IDbDataValueTextViewItemPresenter m_loopUpEntry10ViewItemPresenter;
        /// <summary>
        /// Presenters for the ten loop-down pattern fields, built and numbered the same way as the
        /// loop-up ones but wrapping LoopDownEntryN.
        /// </summary>
        private IDbDataValueTextViewItemPresenter m_loopDownEntry1ViewItemPresenter;
        private IDbDataValueTextViewItemPresenter m_loopDownEntry2ViewItemPresenter;
        private IDbDataValueTextViewItemPresenter m_loopDownEntry3ViewItemPresenter;
        private IDbDataValueTextViewItemPresenter m_loopDownEntry4ViewItemPresenter;
        private IDbDataValueTextViewItemPresenter m_loopDownEntry5ViewItemPresenter;
        private IDbDataValueTextViewItemPresenter m_loopDownEntry6ViewItemPresenter;
        private IDbDataValueTextViewItemPresenter m_loopDownEntry7ViewItemPresenter;
        private IDbDataValueTextViewItemPresenter m_loopDownEntry8ViewItemPresenter;
        private IDbDataValueTextViewItemPresenter m_loopDownEntry9ViewItemPresenter;
        private IDbDataValueTextViewItemPresenter m_loopDownEntry10ViewItemPresenter;

        /// <summary>
        /// Maps each loop code slot to its loop-up presenter so the model handler can refresh all
        /// ten in one loop instead of naming every field; filled once in
        /// OnRegisterViewItemPresenter and empty until then.
        /// </summary>
        private Dictionary<LoopcodeIdPersistent, IDbDataValueTextViewItemPresenter> m_loopUpPresenters = new Dictionary<LoopcodeIdPersistent, IDbDataValueTextViewItemPresenter>();
        /// <summary>
        /// Same mapping for the loop-down presenters; both dictionaries use the same ten keys, so
        /// both patterns of a slot are loaded from one model entry.
        /// </summary>
        private Dictionary<LoopcodeIdPersistent, IDbDataValueTextViewItemPresenter> m_loopDownPresenters = new Dictionary<LoopcodeIdPersistent, IDbDataValueTextViewItemPresenter>();

        /// <summary>
        /// Supplies the id of the settings model to subscribe to and the operation object through
        /// which every edited loop code is saved.
        /// </summary>
        private IDs1LoopbackModelProvider ModelProvider { get; set; }

        /// <summary>
        /// Typed view kept alongside the base class copy so the name and pattern fields can be
        /// reached by their own properties.
        /// </summary>
        private IDs1LoopCodeConfigPageView View { get; set; }

        /// <summary>
        /// Keeps the view and model provider for the callbacks below; the distribution manager
        /// factory and item presenter factory go only to the base class.
        /// </summary>
        public Ds1LoopCodeConfigPresenter( IDs1LoopCodeConfigPageView view, IDs1LoopbackModelProvider modelProvider, IModelDistributionManagerFactory modelDistributionManager, IViewItemPresenterFactory viewItemPresenterFactory )
            : base( view, modelDistributionManager, viewItemPresenterFactory )
        {
            // These checks run after the base constructor, which has already been given the view.
            Guard.ThrowIfParamNull( view, "view" );
            Guard.ThrowIfParamNull( modelProvider, "modelProvider" );

            View = view;
            ModelProvider = modelProvider;
        }

        /// <summary>
        /// Builds one text item presenter per pattern field, records it under its slot in the
        /// matching dictionary, and registers it with the base class. Dictionary.Add throws on a
        /// duplicate key, so this must run only once per instance. All twenty fields get the same
        /// binary mask, caption and binary input manager, and differ only in their view field and
        /// change callback.
        /// </summary>
        protected sealed override void OnRegisterViewItemPresenter()
        {
            // Each factory call ties a view field to a callback that receives the accepted string;
            // field number and callback number must agree, or an edit would be saved under the
            // wrong loop code.
            m_loopUpEntry1ViewItemPresenter =  ViewItemPresenterFactory.CreateDbDataStringBinaryTextViewItemPresenter(View.LoopUpEntry1, MaskStrings.Binary3To16, OnLoopUpEntry1Changed, LanguageResources.UserCodeInputDialogCaption, InputManagerCreatorHelper.CreateBinaryStringTextInputManager);
            m_loopUpEntry2ViewItemPresenter = ViewItemPresenterFactory.CreateDbDataStringBinaryTextViewItemPresenter(View.LoopUpEntry2, MaskStrings.Binary3To16, OnLoopUpEntry2Changed, LanguageResources.UserCodeInputDialogCaption, InputManagerCreatorHelper.CreateBinaryStringTextInputManager);
            m_loopUpEntry3ViewItemPresenter = ViewItemPresenterFactory.CreateDbDataStringBinaryTextViewItemPresenter(View.LoopUpEntry3, MaskStrings.Binary3To16, OnLoopUpEntry3Changed, LanguageResources.UserCodeInputDialogCaption, InputManagerCreatorHelper.CreateBinaryStringTextInputManager);
            m_loopUpEntry4ViewItemPresenter = ViewItemPresenterFactory.CreateDbDataStringBinaryTextViewItemPresenter(View.LoopUpEntry4, MaskStrings.Binary3To16, OnLoopUpEntry4Changed, LanguageResources.UserCodeInputDialogCaption, InputManagerCreatorHelper.CreateBinaryStringTextInputManager);
            m_loopUpEntry5ViewItemPresenter = ViewItemPresenterFactory.CreateDbDataStringBinaryTextViewItemPresenter(View.LoopUpEntry5, MaskStrings.Binary3To16, OnLoopUpEntry5Changed, LanguageResources.UserCodeInputDialogCaption, InputManagerCreatorHelper.CreateBinaryStringTextInputManager);
            m_loopUpEntry6ViewItemPresenter = ViewItemPresenterFactory.CreateDbDataStringBinaryTextViewItemPresenter(View.LoopUpEntry6, MaskStrings.Binary3To16, OnLoopUpEntry6Changed, LanguageResources.UserCodeInputDialogCaption, InputManagerCreatorHelper.CreateBinaryStringTextInputManager);
            m_loopUpEntry7ViewItemPresenter = ViewItemPresenterFactory.CreateDbDataStringBinaryTextViewItemPresenter(View.LoopUpEntry7, MaskStrings.Binary3To16, OnLoopUpEntry7Changed, LanguageResources.UserCodeInputDialogCaption, InputManagerCreatorHelper.CreateBinaryStringTextInputManager);
            m_loopUpEntry8ViewItemPresenter = ViewItemPresenterFactory.CreateDbDataStringBinaryTextViewItemPresenter(View.LoopUpEntry8, MaskStrings.Binary3To16, OnLoopUpEntry8Changed, LanguageResources.UserCodeInputDialogCaption, InputManagerCreatorHelper.CreateBinaryStringTextInputManager);
            m_loopUpEntry9ViewItemPresenter = ViewItemPresenterFactory.CreateDbDataStringBinaryTextViewItemPresenter(View.LoopUpEntry9, MaskStrings.Binary3To16, OnLoopUpEntry9Changed, LanguageResources.UserCodeInputDialogCaption, InputManagerCreatorHelper.CreateBinaryStringTextInputManager);
            m_loopUpEntry10ViewItemPresenter = ViewItemPresenterFactory.CreateDbDataStringBinaryTextViewItemPresenter(View.LoopUpEntry10, MaskStrings.Binary3To16, OnLoopUpEntry10Changed, LanguageResources.UserCodeInputDialogCaption, InputManagerCreatorHelper.CreateBinaryStringTextInputManager);
            
            // Key order mirrors the field numbers: InBandUserLoopcode1 holds the LoopUpEntry1
            // presenter, and so on up to 10.
            m_loopUpPresenters.Add(LoopcodeIdPersistent.InBandUserLoopcode1, m_loopUpEntry1ViewItemPresenter);
            m_loopUpPresenters.Add(LoopcodeIdPersistent.InBandUserLoopcode2, m_loopUpEntry2ViewItemPresenter);
            m_loopUpPresenters.Add(LoopcodeIdPersistent.InBandUserLoopcode3, m_loopUpEntry3ViewItemPresenter);
            m_loopUpPresenters.Add(LoopcodeIdPersistent.InBandUserLoopcode4, m_loopUpEntry4ViewItemPresenter);
            m_loopUpPresenters.Add(LoopcodeIdPersistent.InBandUserLoopcode5, m_loopUpEntry5ViewItemPresenter);
            m_loopUpPresenters.Add(LoopcodeIdPersistent.InBandUserLoopcode6, m_loopUpEntry6ViewItemPresenter);
            m_loopUpPresenters.Add(LoopcodeIdPersistent.InBandUserLoopcode7, m_loopUpEntry7ViewItemPresenter);
            m_loopUpPresenters.Add(LoopcodeIdPersistent.InBandUserLoopcode8, m_loopUpEntry8ViewItemPresenter);
            m_loopUpPresenters.Add(LoopcodeIdPersistent.InBandUserLoopcode9, m_loopUpEntry9ViewItemPresenter);
            m_loopUpPresenters.Add(LoopcodeIdPersistent.InBandUserLoopcode10, m_loopUpEntry10ViewItemPresenter);
            
            RegisterViewItemPresenter(m_loopUpEntry1ViewItemPresenter);
            RegisterViewItemPresenter(m_loopUpEntry2ViewItemPresenter);
            RegisterViewItemPresenter(m_loopUpEntry3ViewItemPresenter);
            RegisterViewItemPresenter(m_loopUpEntry4ViewItemPresenter);
            RegisterViewItemPresenter(m_loopUpEntry5ViewItemPresenter);
            RegisterViewItemPresenter(m_loopUpEntry6ViewItemPresenter);
            RegisterViewItemPresenter(m_loopUpEntry7ViewItemPresenter);
            RegisterViewItemPresenter(m_loopUpEntry8ViewItemPresenter);
            RegisterViewItemPresenter(m_loopUpEntry9ViewItemPresenter);
            RegisterViewItemPresenter(m_loopUpEntry10ViewItemPresenter);

            // The loop-down presenters repeat the same three steps with the LoopDownEntry fields
            // and the OnLoopDownEntryNChanged callbacks.
            m_loopDownEntry1ViewItemPresenter = ViewItemPresenterFactory.CreateDbDataStringBinaryTextViewItemPresenter(View.LoopDownEntry1, MaskStrings.Binary3To16, OnLoopDownEntry1Changed, LanguageResources.UserCodeInputDialogCaption, InputManagerCreatorHelper.CreateBinaryStringTextInputManager);
            m_loopDownEntry2ViewItemPresenter = ViewItemPresenterFactory.CreateDbDataStringBinaryTextViewItemPresenter(View.LoopDownEntry2, MaskStrings.Binary3To16, OnLoopDownEntry2Changed, LanguageResources.UserCodeInputDialogCaption, InputManagerCreatorHelper.CreateBinaryStringTextInputManager);
            m_loopDownEntry3ViewItemPresenter = ViewItemPresenterFactory.CreateDbDataStringBinaryTextViewItemPresenter(View.LoopDownEntry3, MaskStrings.Binary3To16, OnLoopDownEntry3Changed, LanguageResources.UserCodeInputDialogCaption, InputManagerCreatorHelper.CreateBinaryStringTextInputManager);
            m_loopDownEntry4ViewItemPresenter = ViewItemPresenterFactory.CreateDbDataStringBinaryTextViewItemPresenter(View.LoopDownEntry4, MaskStrings.Binary3To16, OnLoopDownEntry4Changed, LanguageResources.UserCodeInputDialogCaption, InputManagerCreatorHelper.CreateBinaryStringTextInputManager);
            m_loopDownEntry5ViewItemPresenter = ViewItemPresenterFactory.CreateDbDataStringBinaryTextViewItemPresenter(View.LoopDownEntry5, MaskStrings.Binary3To16, OnLoopDownEntry5Changed, LanguageResources.UserCodeInputDialogCaption, InputManagerCreatorHelper.CreateBinaryStringTextInputManager);
            m_loopDownEntry6ViewItemPresenter = ViewItemPresenterFactory.CreateDbDataStringBinaryTextViewItemPresenter(View.LoopDownEntry6, MaskStrings.Binary3To16, OnLoopDownEntry6Changed, LanguageResources.UserCodeInputDialogCaption, InputManagerCreatorHelper.CreateBinaryStringTextInputManager);
            m_loopDownEntry7ViewItemPresenter = ViewItemPresenterFactory.CreateDbDataStringBinaryTextViewItemPresenter(View.LoopDownEntry7, MaskStrings.Binary3To16, OnLoopDownEntry7Changed, LanguageResources.UserCodeInputDialogCaption, InputManagerCreatorHelper.CreateBinaryStringTextInputManager);
            m_loopDownEntry8ViewItemPresenter = ViewItemPresenterFactory.CreateDbDataStringBinaryTextViewItemPresenter(View.LoopDownEntry8, MaskStrings.Binary3To16, OnLoopDownEntry8Changed, LanguageResources.UserCodeInputDialogCaption, InputManagerCreatorHelper.CreateBinaryStringTextInputManager);
            m_loopDownEntry9ViewItemPresenter = ViewItemPresenterFactory.CreateDbDataStringBinaryTextViewItemPresenter(View.LoopDownEntry9, MaskStrings.Binary3To16, OnLoopDownEntry9Changed, LanguageResources.UserCodeInputDialogCaption, InputManagerCreatorHelper.CreateBinaryStringTextInputManager);
            m_loopDownEntry10ViewItemPresenter = ViewItemPresenterFactory.CreateDbDataStringBinaryTextViewItemPresenter(View.LoopDownEntry10, MaskStrings.Binary3To16, OnLoopDownEntry10Changed, LanguageResources.UserCodeInputDialogCaption, InputManagerCreatorHelper.CreateBinaryStringTextInputManager);

            // Keys match those of m_loopUpPresenters, so the handler fills both patterns of a slot
            // from the same Loopcodes entry.
            m_loopDownPresenters.Add(LoopcodeIdPersistent.InBandUserLoopcode1, m_loopDownEntry1ViewItemPresenter);
            m_loopDownPresenters.Add(LoopcodeIdPersistent.InBandUserLoopcode2, m_loopDownEntry2ViewItemPresenter);
            m_loopDownPresenters.Add(LoopcodeIdPersistent.InBandUserLoopcode3, m_loopDownEntry3ViewItemPresenter);
            m_loopDownPresenters.Add(LoopcodeIdPersistent.InBandUserLoopcode4, m_loopDownEntry4ViewItemPresenter);
            m_loopDownPresenters.Add(LoopcodeIdPersistent.InBandUserLoopcode5, m_loopDownEntry5ViewItemPresenter);
            m_loopDownPresenters.Add(LoopcodeIdPersistent.InBandUserLoopcode6, m_loopDownEntry6ViewItemPresenter);
            m_loopDownPresenters.Add(LoopcodeIdPersistent.InBandUserLoopcode7, m_loopDownEntry7ViewItemPresenter);
            m_loopDownPresenters.Add(LoopcodeIdPersistent.InBandUserLoopcode8, m_loopDownEntry8ViewItemPresenter);
            m_loopDownPresenters.Add(LoopcodeIdPersistent.InBandUserLoopcode9, m_loopDownEntry9ViewItemPresenter);
            m_loopDownPresenters.Add(LoopcodeIdPersistent.InBandUserLoopcode10, m_loopDownEntry10ViewItemPresenter);
            
            RegisterViewItemPresenter(m_loopDownEntry1ViewItemPresenter);
            RegisterViewItemPresenter(m_loopDownEntry2ViewItemPresenter);
            RegisterViewItemPresenter(m_loopDownEntry3ViewItemPresenter);
            RegisterViewItemPresenter(m_loopDownEntry4ViewItemPresenter);
            RegisterViewItemPresenter(m_loopDownEntry5ViewItemPresenter);
            RegisterViewItemPresenter(m_loopDownEntry6ViewItemPresenter);
            RegisterViewItemPresenter(m_loopDownEntry7ViewItemPresenter);
            RegisterViewItemPresenter(m_loopDownEntry8ViewItemPresenter);
            RegisterViewItemPresenter(m_loopDownEntry9ViewItemPresenter);
            RegisterViewItemPresenter(m_loopDownEntry10ViewItemPresenter);
        }

        /// <summary>
        /// Subscribes OnUserDefinedLoopCodeHandler to the persistent settings model named by the
        /// provider; in this class that handler is the only path by which model values reach the
        /// view.
        /// </summary>
        protected sealed override void OnApplicationConnectModels()
        {
            ModelDistributionOrder.Add( Distribution.Of( ModelProvider.DsnPdhPersistentSettingsID ).To( OnUserDefinedLoopCodeHandler ).At( DeliveryRate.Instant ) );
        }

        /// <summary>
        /// Only the ten loop-up field references are cleared here; the loop-down fields and both
        /// dictionaries still hold their presenters.
        /// </summary>
        protected sealed override void OnApplicationDisconnectModels()
        {
            m_loopUpEntry1ViewItemPresenter = null;
            m_loopUpEntry2ViewItemPresenter = null;
            m_loopUpEntry3ViewItemPresenter = null;
            m_loopUpEntry4ViewItemPresenter = null;
            m_loopUpEntry5ViewItemPresenter = null;
            m_loopUpEntry6ViewItemPresenter = null;
            m_loopUpEntry7ViewItemPresenter = null;
            m_loopUpEntry8ViewItemPresenter = null;
            m_loopUpEntry9ViewItemPresenter = null;
            m_loopUpEntry10ViewItemPresenter = null;
        }

        /// <summary>
        /// Gives each name field its own string input manager, made by a fresh
        /// VirtualKeyboardFactory, with a full keyboard plus numpad layout and the same caption as
        /// the pattern fields. The names are not wrapped in item presenters, so their validation
        /// callback is the only place where a name edit is saved.
        /// </summary>
        protected override void OnApplicationConnectView()
        {
            View.CodeName1.SetInputManager(new VirtualKeyboardFactory().CreateStringTextInputManager("X123{[*]}", 16, LanguageResources.UserCodeInputDialogCaption, CodeName1Changed, Kernos.Windows.Controls.KeypadMap.FullKeyboardNumpad));
            View.CodeName2.SetInputManager(new VirtualKeyboardFactory().CreateStringTextInputManager("X123{[*]}", 16, LanguageResources.UserCodeInputDialogCaption, CodeName2Changed, Kernos.Windows.Controls.KeypadMap.FullKeyboardNumpad));
            View.CodeName3.SetInputManager(new VirtualKeyboardFactory().CreateStringTextInputManager("X123{[*]}", 16, LanguageResources.UserCodeInputDialogCaption, CodeName3Changed, Kernos.Windows.Controls.KeypadMap.FullKeyboardNumpad));
            View.CodeName4.SetInputManager(new VirtualKeyboardFactory().CreateStringTextInputManager("X123{[*]}", 16, LanguageResources.UserCodeInputDialogCaption, CodeName4Changed, Kernos.Windows.Controls.KeypadMap.FullKeyboardNumpad));
            View.CodeName5.SetInputManager(new VirtualKeyboardFactory().CreateStringTextInputManager("X123{[*]}", 16, LanguageResources.UserCodeInputDialogCaption, CodeName5Changed, Kernos.Windows.Controls.KeypadMap.FullKeyboardNumpad));
            View.CodeName6.SetInputManager(new VirtualKeyboardFactory().CreateStringTextInputManager("X123{[*]}", 16, LanguageResources.UserCodeInputDialogCaption, CodeName6Changed, Kernos.Windows.Controls.KeypadMap.FullKeyboardNumpad));
            View.CodeName7.SetInputManager(new VirtualKeyboardFactory().CreateStringTextInputManager("X123{[*]}", 16, LanguageResources.UserCodeInputDialogCaption, CodeName7Changed, Kernos.Windows.Controls.KeypadMap.FullKeyboardNumpad));
            View.CodeName8.SetInputManager(new VirtualKeyboardFactory().CreateStringTextInputManager("X123{[*]}", 16, LanguageResources.UserCodeInputDialogCaption, CodeName8Changed, Kernos.Windows.Controls.KeypadMap.FullKeyboardNumpad));
            View.CodeName9.SetInputManager(new VirtualKeyboardFactory().CreateStringTextInputManager("X123{[*]}", 16, LanguageResources.UserCodeInputDialogCaption, CodeName9Changed, Kernos.Windows.Controls.KeypadMap.FullKeyboardNumpad));
            View.CodeName10.SetInputManager(new VirtualKeyboardFactory().CreateStringTextInputManager("X123{[*]}", 16, LanguageResources.UserCodeInputDialogCaption, CodeName10Changed, Kernos.Windows.Controls.KeypadMap.FullKeyboardNumpad));
        }

        /// <summary>
        /// Validation callback for the name of code 1. It sets IsValid and, for a valid name, also
        /// saves the name together with the code's current patterns.
        /// </summary>
        private void CodeName1Changed(object sender, TextInputValidationArgs args)
        {
            // Any non-empty name is accepted; an empty one is marked invalid and nothing is saved.
            args.IsValid = args.EnteredValue.Length > 0;
            // Both patterns are parsed from the view's current text in base 2 before the validity
            // check; Convert.ToUInt32 throws FormatException for any digit other than 0 or 1.
            // Example: LoopUpEntry1 text "00101" gives lpUp 5.
            UInt16 lpUp = (UInt16)Convert.ToUInt32( View.LoopUpEntry1.Text, 2 );
            // The bit count comes from the text length, not from the value, so leading zeros
            // count: "00101" gives 5 bits, although the value needs only 3.
            UInt16 lpUpNbits = (ushort)View.LoopUpEntry1.Text.Length;
            // The loop-down pattern is read the same way; the 16-digit "1111111111111111" gives
            // 65535, which fits UInt16 exactly.
            UInt16 lpDown = (UInt16)Convert.ToUInt32(View.LoopDownEntry1.Text, 2);
            UInt16 lpDownNbits = (ushort)View.LoopDownEntry1.Text.Length;
            // The slot is written as a whole, name and both patterns together, so the stored entry
            // matches what the view shows.
            if (args.IsValid)
                ModelProvider.DsnPdhPersistentSettingsOperation.SetUserLoopcode( LoopcodeIdPersistent.InBandUserLoopcode1, args.EnteredValue, lpUp, lpUpNbits, lpDown, lpDownNbits );
        }

        /// <summary>
        /// Name callback for code 2, with the same steps as code 1 but using the slot-2 pattern
        /// fields; for example "110" up and "0110" down send value 6 with 3 bits and value 6 with 4
        /// bits.
        /// </summary>
        private void CodeName2Changed(object sender, TextInputValidationArgs args)
        {
            args.IsValid = args.EnteredValue.Length > 0;
            UInt16 lpUp = (UInt16)Convert.ToUInt32(View.LoopUpEntry2.Text, 2);
            UInt16 lpUpNbits = (ushort)View.LoopUpEntry2.Text.Length;
            UInt16 lpDown = (UInt16)Convert.ToUInt32(View.LoopDownEntry2.Text, 2);
            UInt16 lpDownNbits = (ushort)View.LoopDownEntry2.Text.Length;
            if (args.IsValid)
                ModelProvider.DsnPdhPersistentSettingsOperation.SetUserLoopcode(LoopcodeIdPersistent.InBandUserLoopcode2, args.EnteredValue, lpUp, lpUpNbits, lpDown, lpDownNbits);
        }

        /// <summary>
        /// Name callback for code 3; "111" gives 7 with 3 bits and "0000000111" gives 7 with 10
        /// bits, so equal values can still reach SetUserLoopcode with different bit counts.
        /// </summary>
        private void CodeName3Changed(object sender, TextInputValidationArgs args)
        {
            args.IsValid = args.EnteredValue.Length > 0;
            UInt16 lpUp = (UInt16)Convert.ToUInt32(View.LoopUpEntry3.Text, 2);
            UInt16 lpUpNbits = (ushort)View.LoopUpEntry3.Text.Length;
            UInt16 lpDown = (UInt16)Convert.ToUInt32(View.LoopDownEntry3.Text, 2);
            UInt16 lpDownNbits = (ushort)View.LoopDownEntry3.Text.Length;
            if (args.IsValid)
                ModelProvider.DsnPdhPersistentSettingsOperation.SetUserLoopcode(LoopcodeIdPersistent.InBandUserLoopcode3, args.EnteredValue, lpUp, lpUpNbits, lpDown, lpDownNbits);
        }

        /// <summary>
        /// Name callback for code 4; EnteredValue is passed unchanged as the name, and only its
        /// length is checked.
        /// </summary>
        private void CodeName4Changed(object sender, TextInputValidationArgs args)
        {
            args.IsValid = args.EnteredValue.Length > 0;
            UInt16 lpUp = (UInt16)Convert.ToUInt32(View.LoopUpEntry4.Text, 2);
            UInt16 lpUpNbits = (ushort)View.LoopUpEntry4.Text.Length;
            UInt16 lpDown = (UInt16)Convert.ToUInt32(View.LoopDownEntry4.Text, 2);
            UInt16 lpDownNbits = (ushort)View.LoopDownEntry4.Text.Length;
            if (args.IsValid)
                ModelProvider.DsnPdhPersistentSettingsOperation.SetUserLoopcode(LoopcodeIdPersistent.InBandUserLoopcode4, args.EnteredValue, lpUp, lpUpNbits, lpDown, lpDownNbits);
        }

        /// <summary>
        /// Name callback for code 5; a pattern text of "10000" is sent as value 16 with 5 bits.
        /// </summary>
        private void CodeName5Changed(object sender, TextInputValidationArgs args)
        {
            args.IsValid = args.EnteredValue.Length > 0;
            UInt16 lpUp = (UInt16)Convert.ToUInt32(View.LoopUpEntry5.Text, 2);
            UInt16 lpUpNbits = (ushort)View.LoopUpEntry5.Text.Length;
            UInt16 lpDown = (UInt16)Convert.ToUInt32(View.LoopDownEntry5.Text, 2);
            UInt16 lpDownNbits = (ushort)View.LoopDownEntry5.Text.Length;
            if (args.IsValid)
                ModelProvider.DsnPdhPersistentSettingsOperation.SetUserLoopcode(LoopcodeIdPersistent.InBandUserLoopcode5, args.EnteredValue, lpUp, lpUpNbits, lpDown, lpDownNbits);
        }

        /// <summary>
        /// Name callback for code 6; if either pattern text holds a non-binary digit, the parse
        /// throws before SetUserLoopcode is reached, although IsValid has already been set.
        /// </summary>
        private void CodeName6Changed(object sender, TextInputValidationArgs args)
        {
            args.IsValid = args.EnteredValue.Length > 0;
            UInt16 lpUp = (UInt16)Convert.ToUInt32(View.LoopUpEntry6.Text, 2);
            UInt16 lpUpNbits = (ushort)View.LoopUpEntry6.Text.Length;
            UInt16 lpDown = (UInt16)Convert.ToUInt32(View.LoopDownEntry6.Text, 2);
            UInt16 lpDownNbits = (ushort)View.LoopDownEntry6.Text.Length;
            if (args.IsValid)
                ModelProvider.DsnPdhPersistentSettingsOperation.SetUserLoopcode(LoopcodeIdPersistent.InBandUserLoopcode6, args.EnteredValue, lpUp, lpUpNbits, lpDown, lpDownNbits);
        }

        /// <summary>
        /// Name callback for code 7; a full 16-digit pattern of ones is sent as 65535 with 16 bits.
        /// </summary>
        private void CodeName7Changed(object sender, TextInputValidationArgs args)
        {
            args.IsValid = args.EnteredValue.Length > 0;
            UInt16 lpUp = (UInt16)Convert.ToUInt32(View.LoopUpEntry7.Text, 2);
            UInt16 lpUpNbits = (ushort)View.LoopUpEntry7.Text.Length;
            UInt16 lpDown = (UInt16)Convert.ToUInt32(View.LoopDownEntry7.Text, 2);
            UInt16 lpDownNbits = (ushort)View.LoopDownEntry7.Text.Length;
            if (args.IsValid)
                ModelProvider.DsnPdhPersistentSettingsOperation.SetUserLoopcode(LoopcodeIdPersistent.InBandUserLoopcode7, args.EnteredValue, lpUp, lpUpNbits, lpDown, lpDownNbits);
        }

        /// <summary>
        /// Name callback for code 8; sender is not used, because the slot is fixed by which method
        /// the input manager was given.
        /// </summary>
        private void CodeName8Changed(object sender, TextInputValidationArgs args)
        {
            args.IsValid = args.EnteredValue.Length > 0;
            UInt16 lpUp = (UInt16)Convert.ToUInt32(View.LoopUpEntry8.Text, 2);
            UInt16 lpUpNbits = (ushort)View.LoopUpEntry8.Text.Length;
            UInt16 lpDown = (UInt16)Convert.ToUInt32(View.LoopDownEntry8.Text, 2);
            UInt16 lpDownNbits = (ushort)View.LoopDownEntry8.Text.Length;
            if (args.IsValid)
                ModelProvider.DsnPdhPersistentSettingsOperation.SetUserLoopcode(LoopcodeIdPersistent.InBandUserLoopcode8, args.EnteredValue, lpUp, lpUpNbits, lpDown, lpDownNbits);
        }

        /// <summary>
        /// Name callback for code 9; a pattern text of "101010" is sent as value 42 with 6 bits.
        /// </summary>
        private void CodeName9Changed(object sender, TextInputValidationArgs args)
        {
            args.IsValid = args.EnteredValue.Length > 0;
            UInt16 lpUp = (UInt16)Convert.ToUInt32(View.LoopUpEntry9.Text, 2);
            UInt16 lpUpNbits = (ushort)View.LoopUpEntry9.Text.Length;
            UInt16 lpDown = (UInt16)Convert.ToUInt32(View.LoopDownEntry9.Text, 2);
            UInt16 lpDownNbits = (ushort)View.LoopDownEntry9.Text.Length;
            if (args.IsValid)
                ModelProvider.DsnPdhPersistentSettingsOperation.SetUserLoopcode(LoopcodeIdPersistent.InBandUserLoopcode9, args.EnteredValue, lpUp, lpUpNbits, lpDown, lpDownNbits);
        }

        /// <summary>
        /// Name callback for code 10; the fields read and the id passed must all be number 10,
        /// because the slot is identified only by that pairing.
        /// </summary>
        private void CodeName10Changed(object sender, TextInputValidationArgs args)
        {
            args.IsValid = args.EnteredValue.Length > 0;
            UInt16 lpUp = (UInt16)Convert.ToUInt32(View.LoopUpEntry10.Text, 2);
            UInt16 lpUpNbits = (ushort)View.LoopUpEntry10.Text.Length;
            UInt16 lpDown = (UInt16)Convert.ToUInt32(View.LoopDownEntry10.Text, 2);
            UInt16 lpDownNbits = (ushort)View.LoopDownEntry10.Text.Length;
            if (args.IsValid)
                ModelProvider.DsnPdhPersistentSettingsOperation.SetUserLoopcode(LoopcodeIdPersistent.InBandUserLoopcode10, args.EnteredValue, lpUp, lpUpNbits, lpDown, lpDownNbits);
        }

        /// <summary>
        /// Called by the loop-up 1 presenter with the accepted string. The new value comes from the
        /// argument, and the loop-down pattern and the name come from the view, so the whole slot
        /// is written again. Example: value "0011" with LoopDownEntry1 "111" sends up 3 with 4 bits
        /// and down 7 with 3 bits. Unlike the name callback, no check is made on the name here.
        /// </summary>
        private void OnLoopUpEntry1Changed( string value )
        {
            // Parsing the argument, not View.LoopUpEntry1.Text, uses exactly the value just
            // accepted, whatever the view field holds at this moment.
            UInt16 lpUp = (UInt16)Convert.ToUInt32( value, 2 );
            UInt16 lpUpNbits = (ushort)value.Length;
            UInt16 lpDown = (UInt16)Convert.ToUInt32( View.LoopDownEntry1.Text, 2 );
            UInt16 lpDownNbits = (ushort)View.LoopDownEntry1.Text.Length;
            ModelProvider.DsnPdhPersistentSettingsOperation.SetUserLoopcode( LoopcodeIdPersistent.InBandUserLoopcode1, View.CodeName1.Text, lpUp, lpUpNbits, lpDown, lpDownNbits );
        }

        /// <summary>
        /// Loop-up callback for slot 2; value "1000" is sent as 8 with 4 bits, together with the
        /// current LoopDownEntry2 pattern and CodeName2 text.
        /// </summary>
        private void OnLoopUpEntry2Changed( string value )
        {
            UInt16 lpUp = (UInt16)Convert.ToUInt32( value, 2 );
            UInt16 lpUpNbits = (ushort)value.Length;
            UInt16 lpDown = (UInt16)Convert.ToUInt32( View.LoopDownEntry2.Text, 2 );
            UInt16 lpDownNbits = (ushort)View.LoopDownEntry2.Text.Length;
            ModelProvider.DsnPdhPersistentSettingsOperation.SetUserLoopcode( LoopcodeIdPersistent.InBandUserLoopcode2, View.CodeName2.Text, lpUp, lpUpNbits, lpDown, lpDownNbits );
        }

        /// <summary>
        /// Loop-up callback for slot 3; value "0000" is sent as 0 with 4 bits, so the bit count
        /// still records how many digits were entered.
        /// </summary>
        private void OnLoopUpEntry3Changed( string value )
        {
            UInt16 lpUp = (UInt16)Convert.ToUInt32( value, 2 );
            UInt16 lpUpNbits = (ushort)value.Length;
            UInt16 lpDown = (UInt16)Convert.ToUInt32( View.LoopDownEntry3.Text, 2 );
            UInt16 lpDownNbits = (ushort)View.LoopDownEntry3.Text.Length;
            ModelProvider.DsnPdhPersistentSettingsOperation.SetUserLoopcode( LoopcodeIdPersistent.InBandUserLoopcode3, View.CodeName3.Text, lpUp, lpUpNbits, lpDown, lpDownNbits );
        }

        /// <summary>
        /// Loop-up callback for slot 4; the down pattern is re-read from LoopDownEntry4 text, so a
        /// non-binary down text there would throw even though only the up value changed.
        /// </summary>
        private void OnLoopUpEntry4Changed( string value )
        {
            UInt16 lpUp = (UInt16)Convert.ToUInt32( value, 2 );
            UInt16 lpUpNbits = (ushort)value.Length;
            UInt16 lpDown = (UInt16)Convert.ToUInt32( View.LoopDownEntry4.Text, 2 );
            UInt16 lpDownNbits = (ushort)View.LoopDownEntry4.Text.Length;
            ModelProvider.DsnPdhPersistentSettingsOperation.SetUserLoopcode( LoopcodeIdPersistent.InBandUserLoopcode4, View.CodeName4.Text, lpUp, lpUpNbits, lpDown, lpDownNbits );
        }

        /// <summary>
        /// Loop-up callback for slot 5; value "11001" is sent as 25 with 5 bits.
        /// </summary>
        private void OnLoopUpEntry5Changed( string value )
        {
            UInt16 lpUp = (UInt16)Convert.ToUInt32( value, 2 );
            UInt16 lpUpNbits = (ushort)value.Length;
            UInt16 lpDown = (UInt16)Convert.ToUInt32( View.LoopDownEntry5.Text, 2 );
            UInt16 lpDownNbits = (ushort)View.LoopDownEntry5.Text.Length;
            ModelProvider.DsnPdhPersistentSettingsOperation.SetUserLoopcode( LoopcodeIdPersistent.InBandUserLoopcode5, View.CodeName5.Text, lpUp, lpUpNbits, lpDown, lpDownNbits );
        }

        /// <summary>
        /// Loop-up callback for slot 6; the name argument is whatever CodeName6 currently shows,
        /// possibly text loaded earlier by the model handler.
        /// </summary>
        private void OnLoopUpEntry6Changed( string value )
        {
            UInt16 lpUp = (UInt16)Convert.ToUInt32( value, 2 );
            UInt16 lpUpNbits = (ushort)value.Length;
            UInt16 lpDown = (UInt16)Convert.ToUInt32( View.LoopDownEntry6.Text, 2 );
            UInt16 lpDownNbits = (ushort)View.LoopDownEntry6.Text.Length;
            ModelProvider.DsnPdhPersistentSettingsOperation.SetUserLoopcode( LoopcodeIdPersistent.InBandUserLoopcode6, View.CodeName6.Text, lpUp, lpUpNbits, lpDown, lpDownNbits );
        }

        /// <summary>
        /// Loop-up callback for slot 7; value "1111111" is sent as 127 with 7 bits.
        /// </summary>
        private void OnLoopUpEntry7Changed( string value )
        {
            UInt16 lpUp = (UInt16)Convert.ToUInt32( value, 2 );
            UInt16 lpUpNbits = (ushort)value.Length;
            UInt16 lpDown = (UInt16)Convert.ToUInt32( View.LoopDownEntry7.Text, 2 );
            UInt16 lpDownNbits = (ushort)View.LoopDownEntry7.Text.Length;
            ModelProvider.DsnPdhPersistentSettingsOperation.SetUserLoopcode( LoopcodeIdPersistent.InBandUserLoopcode7, View.CodeName7.Text, lpUp, lpUpNbits, lpDown, lpDownNbits );
        }

        /// <summary>
        /// Loop-up callback for slot 8; the UInt16 casts keep only the low 16 bits, which for the
        /// 16-digit maximum of the range still holds the full value.
        /// </summary>
        private void OnLoopUpEntry8Changed( string value )
        {
            UInt16 lpUp = (UInt16)Convert.ToUInt32( value, 2 );
            UInt16 lpUpNbits = (ushort)value.Length;
            UInt16 lpDown = (UInt16)Convert.ToUInt32( View.LoopDownEntry8.Text, 2 );
            UInt16 lpDownNbits = (ushort)View.LoopDownEntry8.Text.Length;
            ModelProvider.DsnPdhPersistentSettingsOperation.SetUserLoopcode( LoopcodeIdPersistent.InBandUserLoopcode8, View.CodeName8.Text, lpUp, lpUpNbits, lpDown, lpDownNbits );
        }

        /// <summary>
        /// Loop-up callback for slot 9; value "100000000" is sent as 256 with 9 bits.
        /// </summary>
        private void OnLoopUpEntry9Changed( string value )
        {
            UInt16 lpUp = (UInt16)Convert.ToUInt32( value, 2 );
            UInt16 lpUpNbits = (ushort)value.Length;
            UInt16 lpDown = (UInt16)Convert.ToUInt32( View.LoopDownEntry9.Text, 2 );
            UInt16 lpDownNbits = (ushort)View.LoopDownEntry9.Text.Length;
            ModelProvider.DsnPdhPersistentSettingsOperation.SetUserLoopcode( LoopcodeIdPersistent.InBandUserLoopcode9, View.CodeName9.Text, lpUp, lpUpNbits, lpDown, lpDownNbits );
        }

        /// <summary>
        /// Loop-up callback for slot 10, pairing LoopUpEntry10 with LoopDownEntry10, CodeName10 and
        /// InBandUserLoopcode10.
        /// </summary>
        private void OnLoopUpEntry10Changed( string value )
        {
            UInt16 lpUp = (UInt16)Convert.ToUInt32( value, 2 );
            UInt16 lpUpNbits = (ushort)value.Length;
            UInt16 lpDown = (UInt16)Convert.ToUInt32( View.LoopDownEntry10.Text, 2 );
            UInt16 lpDownNbits = (ushort)View.LoopDownEntry10.Text.Length;
            ModelProvider.DsnPdhPersistentSettingsOperation.SetUserLoopcode( LoopcodeIdPersistent.InBandUserLoopcode10, View.CodeName10.Text, lpUp, lpUpNbits, lpDown, lpDownNbits );
        }

        /// <summary>
        /// Called by the loop-down 1 presenter; it mirrors OnLoopUpEntry1Changed, taking the down
        /// pattern from the argument and the up pattern and name from the view. Example:
        /// LoopUpEntry1 "10" with value "0001" sends up 2 with 2 bits and down 1 with 4 bits.
        /// </summary>
        private void OnLoopDownEntry1Changed( string value )
        {
            UInt16 lpUp = (UInt16)Convert.ToUInt32( View.LoopUpEntry1.Text, 2 );
            UInt16 lpUpNbits = (ushort)View.LoopUpEntry1.Text.Length;
            UInt16 lpDown = (UInt16)Convert.ToUInt32( value, 2 );
            UInt16 lpDownNbits = (ushort)value.Length;
            ModelProvider.DsnPdhPersistentSettingsOperation.SetUserLoopcode( LoopcodeIdPersistent.InBandUserLoopcode1, View.CodeName1.Text, lpUp, lpUpNbits, lpDown, lpDownNbits );
        }

        /// <summary>
        /// Loop-down callback for slot 2; value "01010" is sent as 10 with 5 bits.
        /// </summary>
        private void OnLoopDownEntry2Changed( string value )
        {
            UInt16 lpUp = (UInt16)Convert.ToUInt32( View.LoopUpEntry2.Text, 2 );
            UInt16 lpUpNbits = (ushort)View.LoopUpEntry2.Text.Length;
            UInt16 lpDown = (UInt16)Convert.ToUInt32( value, 2 );
            UInt16 lpDownNbits = (ushort)value.Length;
            ModelProvider.DsnPdhPersistentSettingsOperation.SetUserLoopcode( LoopcodeIdPersistent.InBandUserLoopcode2, View.CodeName2.Text, lpUp, lpUpNbits, lpDown, lpDownNbits );
        }

        /// <summary>
        /// Loop-down callback for slot 3; the up pattern is taken from LoopUpEntry3 text, so both
        /// patterns of the slot are written on every down edit.
        /// </summary>
        private void OnLoopDownEntry3Changed( string value )
        {
            UInt16 lpUp = (UInt16)Convert.ToUInt32( View.LoopUpEntry3.Text, 2 );
            UInt16 lpUpNbits = (ushort)View.LoopUpEntry3.Text.Length;
            UInt16 lpDown = (UInt16)Convert.ToUInt32( value, 2 );
            UInt16 lpDownNbits = (ushort)value.Length;
            ModelProvider.DsnPdhPersistentSettingsOperation.SetUserLoopcode( LoopcodeIdPersistent.InBandUserLoopcode3, View.CodeName3.Text, lpUp, lpUpNbits, lpDown, lpDownNbits );
        }

        /// <summary>
        /// Loop-down callback for slot 4; value "111" is sent as 7 with 3 bits.
        /// </summary>
        private void OnLoopDownEntry4Changed( string value )
        {
            UInt16 lpUp = (UInt16)Convert.ToUInt32( View.LoopUpEntry4.Text, 2 );
            UInt16 lpUpNbits = (ushort)View.LoopUpEntry4.Text.Length;
            UInt16 lpDown = (UInt16)Convert.ToUInt32( value, 2 );
            UInt16 lpDownNbits = (ushort)value.Length;
            ModelProvider.DsnPdhPersistentSettingsOperation.SetUserLoopcode( LoopcodeIdPersistent.InBandUserLoopcode4, View.CodeName4.Text, lpUp, lpUpNbits, lpDown, lpDownNbits );
        }

        /// <summary>
        /// Loop-down callback for slot 5; the name comes from CodeName5 text and is not checked for
        /// length here.
        /// </summary>
        private void OnLoopDownEntry5Changed( string value )
        {
            UInt16 lpUp = (UInt16)Convert.ToUInt32( View.LoopUpEntry5.Text, 2 );
            UInt16 lpUpNbits = (ushort)View.LoopUpEntry5.Text.Length;
            UInt16 lpDown = (UInt16)Convert.ToUInt32( value, 2 );
            UInt16 lpDownNbits = (ushort)value.Length;
            ModelProvider.DsnPdhPersistentSettingsOperation.SetUserLoopcode( LoopcodeIdPersistent.InBandUserLoopcode5, View.CodeName5.Text, lpUp, lpUpNbits, lpDown, lpDownNbits );
        }

        /// <summary>
        /// Loop-down callback for slot 6; value "1100" is sent as 12 with 4 bits.
        /// </summary>
        private void OnLoopDownEntry6Changed( string value )
        {
            UInt16 lpUp = (UInt16)Convert.ToUInt32( View.LoopUpEntry6.Text, 2 );
            UInt16 lpUpNbits = (ushort)View.LoopUpEntry6.Text.Length;
            UInt16 lpDown = (UInt16)Convert.ToUInt32( value, 2 );
            UInt16 lpDownNbits = (ushort)value.Length;
            ModelProvider.DsnPdhPersistentSettingsOperation.SetUserLoopcode( LoopcodeIdPersistent.InBandUserLoopcode6, View.CodeName6.Text, lpUp, lpUpNbits, lpDown, lpDownNbits );
        }

        /// <summary>
        /// Loop-down callback for slot 7; a non-binary digit in LoopUpEntry7 text makes the up
        /// parse throw before the down value is read.
        /// </summary>
        private void OnLoopDownEntry7Changed( string value )
        {
            UInt16 lpUp = (UInt16)Convert.ToUInt32( View.LoopUpEntry7.Text, 2 );
            UInt16 lpUpNbits = (ushort)View.LoopUpEntry7.Text.Length;
            UInt16 lpDown = (UInt16)Convert.ToUInt32( value, 2 );
            UInt16 lpDownNbits = (ushort)value.Length;
            ModelProvider.DsnPdhPersistentSettingsOperation.SetUserLoopcode( LoopcodeIdPersistent.InBandUserLoopcode7, View.CodeName7.Text, lpUp, lpUpNbits, lpDown, lpDownNbits );
        }

        /// <summary>
        /// Loop-down callback for slot 8; value "00000011" is sent as 3 with 8 bits.
        /// </summary>
        private void OnLoopDownEntry8Changed( string value )
        {
            UInt16 lpUp = (UInt16)Convert.ToUInt32( View.LoopUpEntry8.Text, 2 );
            UInt16 lpUpNbits = (ushort)View.LoopUpEntry8.Text.Length;
            UInt16 lpDown = (UInt16)Convert.ToUInt32( value, 2 );
            UInt16 lpDownNbits = (ushort)value.Length;
            ModelProvider.DsnPdhPersistentSettingsOperation.SetUserLoopcode( LoopcodeIdPersistent.InBandUserLoopcode8, View.CodeName8.Text, lpUp, lpUpNbits, lpDown, lpDownNbits );
        }

        /// <summary>
        /// Loop-down callback for slot 9, using LoopUpEntry9, CodeName9 and InBandUserLoopcode9
        /// with the new down value.
        /// </summary>
        private void OnLoopDownEntry9Changed( string value )
        {
            UInt16 lpUp = (UInt16)Convert.ToUInt32( View.LoopUpEntry9.Text, 2 );
            UInt16 lpUpNbits = (ushort)View.LoopUpEntry9.Text.Length;
            UInt16 lpDown = (UInt16)Convert.ToUInt32( value, 2 );
            UInt16 lpDownNbits = (ushort)value.Length;
            ModelProvider.DsnPdhPersistentSettingsOperation.SetUserLoopcode( LoopcodeIdPersistent.InBandUserLoopcode9, View.CodeName9.Text, lpUp, lpUpNbits, lpDown, lpDownNbits );
        }

        /// <summary>
        /// Loop-down callback for slot 10; value "1000000000000000" is sent as 32768 with 16 bits.
        /// </summary>
        private void OnLoopDownEntry10Changed( string value )
        {
            UInt16 lpUp = (UInt16)Convert.ToUInt32( View.LoopUpEntry10.Text, 2 );
            UInt16 lpUpNbits = (ushort)View.LoopUpEntry10.Text.Length;
            UInt16 lpDown = (UInt16)Convert.ToUInt32( value, 2 );
            UInt16 lpDownNbits = (ushort)value.Length;
            ModelProvider.DsnPdhPersistentSettingsOperation.SetUserLoopcode( LoopcodeIdPersistent.InBandUserLoopcode10, View.CodeName10.Text, lpUp, lpUpNbits, lpDown, lpDownNbits );
        }

        /// <summary>
        /// Runs whenever the subscribed settings model is delivered and refreshes all thirty fields
        /// of the page. The cast with as gives null for any other object type, and the guard checks
        /// for that before any field is read.
        /// </summary>
        private void OnUserDefinedLoopCodeHandler( IModelID id, IDbObject data )
        {
            IDbDsnPdhPersistentSettings dataModel = data as IDbDsnPdhPersistentSettings;
            Guard.ThrowIfTrue( dataModel == null, new ApplicationException( "dataModel must be of type IDbDsnPdhPersistentSettings" ) );

            // Names are copied straight into the view text; the Loopcodes value must hold an entry
            // for each of the ten slot ids.
            View.CodeName1.Text = dataModel.Loopcodes.Value[LoopcodeIdPersistent.InBandUserLoopcode1].UserDefinedLoopcodeName;
            View.CodeName2.Text = dataModel.Loopcodes.Value[LoopcodeIdPersistent.InBandUserLoopcode2].UserDefinedLoopcodeName;
            View.CodeName3.Text = dataModel.Loopcodes.Value[LoopcodeIdPersistent.InBandUserLoopcode3].UserDefinedLoopcodeName;
            View.CodeName4.Text = dataModel.Loopcodes.Value[LoopcodeIdPersistent.InBandUserLoopcode4].UserDefinedLoopcodeName;
            View.CodeName5.Text = dataModel.Loopcodes.Value[LoopcodeIdPersistent.InBandUserLoopcode5].UserDefinedLoopcodeName;
            View.CodeName6.Text = dataModel.Loopcodes.Value[LoopcodeIdPersistent.InBandUserLoopcode6].UserDefinedLoopcodeName;
            View.CodeName7.Text = dataModel.Loopcodes.Value[LoopcodeIdPersistent.InBandUserLoopcode7].UserDefinedLoopcodeName;
            View.CodeName8.Text = dataModel.Loopcodes.Value[LoopcodeIdPersistent.InBandUserLoopcode8].UserDefinedLoopcodeName;
            View.CodeName9.Text = dataModel.Loopcodes.Value[LoopcodeIdPersistent.InBandUserLoopcode9].UserDefinedLoopcodeName;
            View.CodeName10.Text = dataModel.Loopcodes.Value[LoopcodeIdPersistent.InBandUserLoopcode10].UserDefinedLoopcodeName;

            // view update
            
            foreach ( var kvp in m_loopUpPresenters )
            {
                // Each pattern is wrapped with the range "000" to "1111111111111111", written as
                // strings of 3 and 16 digits; the stored BinaryString becomes the value and the
                // field is made editable. The maximum read in base 2 is 65535, the top of UInt16,
                // so a pattern within this range survives the casts in the change callbacks.
                var minmaxValue = new DbDataValidRange<string>
                                      {
                                          Min = "000",
                                          Max = "1111111111111111",
                                          Value = dataModel.Loopcodes.Value[kvp.Key].LoopUpCodeValue.BinaryString,
                                          State = DataState.Editable
                                      };
                // SetDbData hands range, value and state to the slot's loop-up presenter.
                kvp.Value.SetDbData( minmaxValue );
            }

            // Loop-down patterns are loaded the same way, from LoopDownCodeValue of the same slot
            // entry.
            foreach (var kvp in m_loopDownPresenters)
            {
                var minmaxValue = new DbDataValidRange<string>
                {
                    Min = "000",
                    Max = "1111111111111111",
                    Value = dataModel.Loopcodes.Value[kvp.Key].LoopDownCodeValue.BinaryString,
                    State = DataState.Editable
                };
                kvp.Value.SetDbData(minmaxValue);
            }
        }
    }
}
