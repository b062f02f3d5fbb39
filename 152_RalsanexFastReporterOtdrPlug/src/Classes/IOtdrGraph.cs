/*
 * Extends IGraph and IDisposable with drawing, context-menu and span start/end operations for an
 * OTDR graph.
 */
using System;
using Ralsanex.FastReporter.OtdrOlm.UI.Interfaces;

namespace Ralsanex.FastReporter.OtdrPlug.Classes
{
	internal interface IOtdrGraph : IGraph, IDisposable
	{
		void DrawGraph(bool keepZooming);

		void GetContextMenuItems();

		void SetSpanStart();

		void SetSpanEnd();
	}
}
