/*
 * Two abstract reader bases, one returning OpticalData and one generic over TData. Each holds the
 * source stream and whether Dispose closes it. Subclasses implement Read against the protected
 * Stream.
 */
using System;
using System.IO;
using Ralsanex.Kernos.Optical;

namespace Ralsanex.Fip.Serialization
{
    public abstract class FileReaderBase : IDisposable
    {
        protected Stream Stream;
        /// <summary>
        /// When false the caller owns the stream, and Dispose leaves it open.
        /// </summary>
        private readonly bool _disposeStream;

        public abstract OpticalData Read();

        protected FileReaderBase(Stream stream, bool disposeStream)
        {
            if (stream == null)
                throw new ArgumentException("stream cannot be null.");
            Stream = stream;
            _disposeStream = disposeStream;
        }

        public void Dispose()
        {
            if (_disposeStream && Stream != null)
                Stream.Dispose();
        }
    }

	public abstract class FileReaderBase<TData> : IDisposable
	{
		protected Stream Stream;
		private readonly bool _disposeStream;

		public abstract TData Read();

		protected FileReaderBase(Stream stream, bool disposeStream)
		{
			if (stream == null)
				throw new ArgumentException("stream cannot be null.");
			Stream = stream;
			_disposeStream = disposeStream;
		}

		public void Dispose()
		{
			if (_disposeStream && Stream != null)
				Stream.Dispose();
		}
	}
}
