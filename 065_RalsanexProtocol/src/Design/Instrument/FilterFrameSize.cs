namespace Ralsanex.Protocol.Design.Instrument
{
	/// <summary>
	/// A class to specify a frame size.
	/// </summary>
	public class FilterFrameSize
	{
        /// <summary>
        /// The frame size.
        /// </summary>
        private uint m_frameSize;

        /// <summary>
        /// Constructor. Non-default.
        /// </summary>
        public FilterFrameSize(uint frameSize)
		{
			// The value is kept as given; nothing here limits it to the 1 to 10 offered by the
			// static properties.
			m_frameSize = frameSize;
		}

		/// <summary>
		/// A simple class to return a frame size of 1.
		/// </summary>
		public static FilterFrameSize FrameSize1
		{
			get
			{
				// Each read builds a new instance, so two reads are never the same reference, and
				// this class has no Equals override to compare them by value.
				return new FilterFrameSize(1);
			}
		}

		/// <summary>
		/// A simple class to return a frame size of 2.
		/// </summary>
		public static FilterFrameSize FrameSize2
		{
			get
			{
				return new FilterFrameSize(2);
			}
		}

		/// <summary>
		/// A simple class to return a frame size of 3.
		/// </summary>
		public static FilterFrameSize FrameSize3
		{
			get
			{
				return new FilterFrameSize(3);
			}
		}

		/// <summary>
		/// A simple class to return a frame size of 4.
		/// </summary>
		public static FilterFrameSize FrameSize4
		{
			get
			{
				return new FilterFrameSize(4);
			}
		}

		/// <summary>
		/// A simple class to return a frame size of 5.
		/// </summary>
		public static FilterFrameSize FrameSize5
		{
			get
			{
				return new FilterFrameSize(5);
			}
		}

		/// <summary>
		/// A simple class to return a frame size of 6.
		/// </summary>
		public static FilterFrameSize FrameSize6
		{
			get
			{
				return new FilterFrameSize(6);
			}
		}

		/// <summary>
		/// A simple class to return a frame size of 7.
		/// </summary>
		public static FilterFrameSize FrameSize7
		{
			get
			{
				return new FilterFrameSize(7);
			}
		}

		/// <summary>
		/// A simple class to return a frame size of 8.
		/// </summary>
		public static FilterFrameSize FrameSize8
		{
			get
			{
				return new FilterFrameSize(8);
			}
		}

		/// <summary>
		/// A simple class to return a frame size of 9.
		/// </summary>
		public static FilterFrameSize FrameSize9
		{
			get
			{
				return new FilterFrameSize(9);
			}
		}

		/// <summary>
		/// A simple class to return a frame size of 10.
		/// </summary>
		public static FilterFrameSize FrameSize10
		{
			get
			{
				return new FilterFrameSize(10);
			}
		}
        /// <summary>
        /// An easy way to cast this class into a string.
        /// </summary>
        /// <returns>The string version of the frame size.</returns>
        public override string ToString()
        {
            // The string is the bare decimal number, for example "7" for FrameSize7, with no
            // prefix.
            return m_frameSize.ToString();
        }

    }
}
