namespace Ralsanex.Renderer.Otdr.Layers
{
	using Ralsanex.Otdr;
	using Ralsanex.Otdr.Threshold;
	using Ralsanex.Renderer.Layers;
	using Ralsanex.Renderer.Otdr.Interfaces;

	/// <summary>
	/// One fibre section of the linear view, drawn once as a texture of its selected and plain states, coloured by
	/// its verdict; narrow while fibre sections are hidden.
	/// </summary>
	public class FiberSectionLayer : Layer, IFiberSection
	{
		private readonly IOtdrRenderer otdrRenderer;

		private readonly FiberSectionState state;

		private readonly bool isLast;

		private bool selected;

		private bool fiberSectionEnable;

		public FiberSectionLayer(FiberSection fiberSection, ThresholdsValidator thresholdsValidator, IOtdrRenderer otdrRenderer, bool fiberSectionEnable, bool isLast)
			: base(otdrRenderer)
		{
			this.otdrRenderer = otdrRenderer;
			this.FiberSection = fiberSection;
			this.fiberSectionEnable = fiberSectionEnable;
			this.isLast = isLast;
			this.state = thresholdsValidator != null ? thresholdsValidator.ValidateFiberSection(fiberSection) : new FiberSectionState();
		}

		public FiberSection FiberSection { get; set; }

		public bool Selected
		{
			get
			{
				return this.selected;
			}
			set
			{
				if (value != this.selected)
				{
					this.selected = value;
					this.UpdateTexture();
				}
			}
		}

		public bool FiberSectionEnable
		{
			get
			{
				return this.fiberSectionEnable;
			}
			set
			{
				if (value != this.fiberSectionEnable)
				{
					this.fiberSectionEnable = value;
					this.UpdateTexture();
				}
			}
		}

		/// <summary>
		/// Shows the state in the image size the renderer now uses.
		/// </summary>
		public void ResizeLayer()
		{
			this.UpdateTexture();
		}

		public override void Render(bool force)
		{
			if (force)
			{
				this.ResetCanvas();
			}

			if (this.canvas == null)
			{
				this.otdrRenderer.MeasurementRenderer.Render(ref this.canvas, this.state, this.fiberSectionEnable, this.isLast, !string.IsNullOrEmpty(this.FiberSection.Comment), this.FiberSection.Changed);
				this.UpdateTexture();
			}

			base.Render(force);
		}

		private void UpdateTexture()
		{
			var animation = this.otdrRenderer.MeasurementRenderer.GetAnimation(this);
			if (animation != null)
			{
				this.Animations.Add(animation);
			}
		}
	}
}
