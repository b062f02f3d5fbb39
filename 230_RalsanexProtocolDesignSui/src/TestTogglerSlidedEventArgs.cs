/*
 * Carries the mode a toggler slide finished in, passed to TestTogglerSlidedEvent subscribers when
 * setMode stops the animation timer.
 */
namespace Ralsanex.Protocol.Design.Sui
{
	/// <summary>
	/// Summary description for TestTogglerSlidedEventArgs.
	/// </summary>
	public class TestTogglerSlidedEventArgs
	{
		private Modes m_modes	= Modes.Grid;

		public TestTogglerSlidedEventArgs(Modes modes)
		{
			m_modes	= modes;
		}

		public Modes Mode
		{
			get {return m_modes;}
			set {m_modes = value;}
		}
	}
}
