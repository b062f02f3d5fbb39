namespace Ralsanex.Protocol.Design.Sui {
    using System;

    /// <summary>
    /// Delegate used to show the help topic for a parent window.
    /// </summary>
	public delegate void ShowHelpDelegate(IntPtr parent, int topicId );

}
