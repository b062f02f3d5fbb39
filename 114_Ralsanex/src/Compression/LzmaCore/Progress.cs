/*
 * Adapts the coder's per-run size callbacks into cumulative progress reported to an optional
 * IProgress. Memorise folds the last reported sizes into running totals between runs.
 */
using System;
using Ralsanex.Kernos;

namespace Ralsanex.Compression.LzmaCore
{
	class Progress : ICodeProgress 
	{
		IProgress outProgress;

		long inTotal;
		long outTotal;
		long cumulInSize;
		long cumulOutSize;
		long lastInSize;
		long lastOutSize;

		internal Progress(long pInTotal, long pOutTotal, IProgress pOutProgress) 
		{
			inTotal = pInTotal;
			outTotal = pOutTotal;
			outProgress = pOutProgress;

		}

		public void SetProgress(long inSize, long outSize)
		{
			lastInSize = inSize;
			lastOutSize = outSize;

			// The forwarded sizes add the totals from earlier runs. For example, 100 bytes
			// memorised plus 40 reported now gives 140.
			if (outProgress != null)
				outProgress.SetProgress(inTotal, outTotal, cumulInSize + inSize, cumulOutSize + outSize);
		}

		public void Memorise()
		{
			if (lastInSize > 0) cumulInSize += lastInSize;
			if (lastOutSize > 0) cumulOutSize += lastOutSize;
			// Resetting here means a second Memorise call adds nothing.
			lastInSize = 0;
			lastOutSize = 0;
		}

	}
}
