/*
 * Builds the detail area of the OLM view as a one-row table whose columns depend on which results
 * the data holds. An OLM or bidirectional result fills column 0 with the OLM details table. A CWDM
 * or PON result adds a fixed-width column for the OPM details table. If only CWDM or PON results
 * exist, a blank layer fills column 0 so the OPM table still lands in column 1. The children are
 * built once, from the constructor, and the reported height is the taller of the two tables.
 */
using System;
using System.Linq;
using Ralsanex.Kernos;
using Ralsanex.Otdr.PowerValue;
using Ralsanex.Olm;
using Ralsanex.Renderer.Interfaces;
using Ralsanex.Renderer.Layers;
using Ralsanex.Renderer.Layouts;
using Ralsanex.Renderer.Layouts.LayoutParameters;
using Ralsanex.Renderer.Layouts.TableLayout;
using Ralsanex.Renderer.Olm.Interfaces;

namespace Ralsanex.Renderer.Olm.Layers
{
	public class DetailTableLayer : TableLayout
	{
		private readonly OlmData olmData;
		private readonly ThresholdsValidator thresholdsValidator;
		private OlmDetailsTableLayer olmDetailTableLayer;
		private OpmDetailsTableLayer opmDetailTableLayer;

		public DetailTableLayer(IOlmRenderer renderer, OlmData olmData, bool isPostItActivated, ThresholdsValidator thresholdsValidator)
			: base(renderer)
		{
			this.olmData = olmData;
			this.thresholdsValidator = thresholdsValidator;
			RowCount = 1;
			// Row count must be set before the child layers are built, since every child is placed
			// in row 0.
			UpdateLayers(isPostItActivated);
		}

		public int RequiredHeight
		{
			get
			{
				// Takes the taller child so neither table is clipped; a missing child counts as 0,
				// and with no children the result is 0.
				return Math.Max(
					olmDetailTableLayer != null ? olmDetailTableLayer.RequiredHeight : 0,
					opmDetailTableLayer != null ? opmDetailTableLayer.RequiredHeight : 0);
			}
		}

		private IOlmRenderer OlmRenderer
		{
			get
			{
				return Renderer as IOlmRenderer;
			}
		}

		protected override void ClearLayers()
		{
			base.ClearLayers();

			olmDetailTableLayer = null;
			opmDetailTableLayer = null;
		}

		public override void Render(bool force)
		{
			// The OLM details child is rendered here before the base render; the OPM child gets no
			// such direct call.
			if (olmDetailTableLayer != null)
				olmDetailTableLayer.Render(force);

			base.Render(force);
		}

		private void UpdateLayers(bool isPostItActivated)
		{
			// Reset to one column each time; the OPM branch below may raise it to two.
			ColumnCount = 1;

			if (olmData != null)
			{
				if (olmData.HasOlmResult || olmData.HasBidirResult)
				{
					olmDetailTableLayer = new OlmDetailsTableLayer(this.OlmRenderer, olmData, isPostItActivated, thresholdsValidator);
					olmDetailTableLayer.LayoutParameters.Add(new TableLayoutParameters(0, 0)
					{
						AdoptCellSize = true
					});
					Layers.Add(olmDetailTableLayer);
				}
				else if (olmData.HasCwdmResult || olmData.HasPonResult)
				{
					// Holds column 0 when there is no OLM or bidir result, so the OPM table still
					// sits in the second column.
					var blankLayer = new BlankLayer(OlmRenderer.BlankRenderer);
					blankLayer.LayoutParameters.Add(new TableLayoutParameters(0, 0));
					Layers.Add(blankLayer);
				}

				if (olmData.HasCwdmResult || olmData.HasPonResult)
				{
					// The width is wider when any measure carries a PON standard: 232 rather than
					// 152 before scaling.
					var absoluteSize = MeasuresContainsPonValues() ? 232 : 152;
					// Raising ColumnCount from 1 to 2 makes ColumnCount - 1 equal 1, the index of
					// the new fixed column.
					++ColumnCount;
					ColumnStyles.Add(ColumnCount - 1, new TableLayoutColumnStyle(LayoutSizeMode.Fixed, Renderer.ScaleX(absoluteSize)));
					opmDetailTableLayer = new OpmDetailsTableLayer(this.OlmRenderer.TableRenderer, this.OlmRenderer.LabelRenderer, olmData.PMMeasures);
					opmDetailTableLayer.LayoutParameters.Add(new TableLayoutParameters(0, ColumnCount - 1)
					{
						AdoptCellSize = true,
						Margin = new Margin()
						{
							Left = Renderer.ScaleX(4),
						}
					});
					Layers.Add(opmDetailTableLayer);
				}
			}
		}

		/// <summary>
		/// Only the first entry of each measure list is checked, and only when it is a
		/// PmMeasureData; a null list or no match gives false.
		/// </summary>
		private bool MeasuresContainsPonValues()
		{
			if (olmData.PMMeasures == null)
			{
				return false;
			}

			foreach (var measure in olmData.PMMeasures)
			{
				if (measure.Measures != null && measure.Measures.Any())
				{
					var pmMeasureData = measure.Measures[0] as PmMeasureData;
					if (pmMeasureData != null)
					{
						if (pmMeasureData.PonStandard != PonStandard.None)
						{
							return true;
						}
					}
				}
			}

			return false;
		}
	}
}
