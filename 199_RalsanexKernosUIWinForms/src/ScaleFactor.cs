/*
 * Holds a pair of horizontal and vertical multipliers and applies them to WinForms coordinates,
 * sizes, margins, paddings, fonts and whole control trees. Each instance keeps two factors: an
 * absolute factor, which for FromDpi is the DPI divided by 96, and a relative factor, which is the
 * step from the instance it was derived from. FromDpi, FromRelative and the operators return new
 * instances instead of changing the current one. Every Scale* method picks one of the two factors
 * through GetScaleFactor and applies it only on the axes the stored BoundsSpecified allows, except
 * ScaleBounds, which takes its mask as a parameter. DPI values come from Win32 per-monitor or
 * desktop device-context queries.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Drawing;

namespace Ralsanex.Kernos.UI.WinForms {
    /// <summary>
    /// <para>Contains logic to easily scale coordinate values based on the DPI for the monitor your form is being displayed on.</para>
    /// <para>This class can be used to supply an "already scaled" alternative to many properties including width,height,top,left,
    /// margins, gridsize(and any other of your custom properties), allowing you to eliminate any DPI related constants (such as 96 and 120).</para>
    /// </summary>
    public sealed class ScaleFactor{

        /// <summary>
        /// This is the standard DPI on which drawn objects are scaled. All drawing is defaulted to this.
        /// </summary>
        public const float StandardDPI = 96f;
        /// <summary>
        /// Mask of the axes the Scale* methods may change. An axis whose flag is missing is
        /// multiplied by 1 and left unchanged. ScaleBounds ignores this mask.
        /// </summary>
        private BoundsSpecified _boundsSpecified = BoundsSpecified.All;

        public SizeF Value{
            get{ return _absValue; }
        }

        /// <summary>
        /// The initial (1,1) matters: the constructor divides by this field before it overwrites
        /// it.
        /// </summary>
        private SizeF _absValue = new SizeF(1,1);
        /// <summary>
        /// The step from the instance this one was derived through FromRelative or FromDpi. A
        /// directly constructed instance has it equal to the absolute factor.
        /// </summary>
        private SizeF _relValue = new SizeF(1, 1);

        public ScaleFactor():this(new SizeF(1, 1)){}
        /// <summary>
        /// ComputeRelativeFromValue runs while _absValue is still (1,1), so the relative factor
        /// comes out equal to the argument: (1.5,1.5) gives _relValue (1.5,1.5). If the two
        /// assignments were swapped, the relative factor would become (1,1).
        /// </summary>
        public ScaleFactor(SizeF absScaleFactor){
            _relValue = ComputeRelativeFromValue(absScaleFactor);
            _absValue = absScaleFactor;
            _boundsSpecified = BoundsSpecified.All;
        }

        public ScaleFactor(SizeF absScaleFactor,BoundsSpecified boundsSpecified):this(absScaleFactor){
            _boundsSpecified = boundsSpecified;
        }

        private SizeF ComputeValueFromRelative(SizeF relative){
            return new SizeF(relative.Width*_absValue.Width,relative.Height*_absValue.Height);
        }

        private SizeF ComputeRelativeFromValue(SizeF newValue){
            return new SizeF(newValue.Width/_absValue.Width,newValue.Height/_absValue.Height);
        }

        /// <summary>
        /// Multiplies this instance's absolute factor by the given step and keeps this instance's
        /// mask. Example: absolute 1.25 and step 1.2 give a new absolute 1.5 with relative 1.2.
        /// </summary>
        public ScaleFactor FromRelative(SizeF relScaleFactor){
            return new ScaleFactor(ComputeValueFromRelative(relScaleFactor),_boundsSpecified){
                _relValue = relScaleFactor
            };
        }

        /// <summary>
        /// Axes not selected by specified get a step of 1, so their absolute value stays at this
        /// instance's. Example: absolute (1.25,1.25), step (2,2) and only Width give absolute
        /// (2.5,1.25) and relative (2,1). The new mask replaces this instance's mask.
        /// </summary>
        public ScaleFactor FromRelative(SizeF relScaleFactor, BoundsSpecified specified)
        {
            var relWidth = (specified & BoundsSpecified.Width) != 0 ? relScaleFactor.Width : 1f;
            var relHeight = (specified & BoundsSpecified.Height) != 0 ? relScaleFactor.Height : 1f;

            var newScaleFactor = new SizeF(relWidth, relHeight);

            return new ScaleFactor(ComputeValueFromRelative(newScaleFactor),_boundsSpecified){
                _relValue = newScaleFactor,
                _boundsSpecified = specified
            };
        }

        /// <summary>
        /// The new absolute factor is dpi/96 on both axes, and the relative factor is new over old.
        /// Example: from 120 DPI (1.25) to 144 DPI gives absolute 1.5 and relative 1.2. The mask is
        /// kept.
        /// </summary>
        public ScaleFactor FromDpi(float dpi){
            var newScale = new ScaleFactor(new SizeF(dpi/StandardDPI,dpi/StandardDPI),_boundsSpecified);
            newScale._relValue = new SizeF(newScale.Value.Width/Value.Width, newScale.Value.Height/Value.Height);
            return newScale;
        }

        public int ScaleWidth(int value){
          return ScaleWidth(value, ScaleFrom.Absolute);
        }

        public float ScaleWidth(float value){
          return ScaleWidth(value, ScaleFrom.Absolute);
        }

        public float ScaleWidth(float value, ScaleFrom scaleFactorType){
            // Float overloads do not round, so fractional results such as 12.5 pass through
            // unchanged.
            return ((_boundsSpecified & BoundsSpecified.Width) == BoundsSpecified.Width ? GetScaleFactor(scaleFactorType).Width : 1) * value;
        }

        public int ScaleWidth(int value, ScaleFrom scaleFactorType){
          // Math.Round rounds midpoints to even: 10 at 1.25 is 12.5 and becomes 12, while 30 at
          // 1.25 is 37.5 and becomes 38.
          return (int)Math.Round(((_boundsSpecified & BoundsSpecified.Width) == BoundsSpecified.Width ? GetScaleFactor(scaleFactorType).Width : 1) * value);
        }

        public int ScaleHeight(int value){
          return ScaleHeight(value, ScaleFrom.Absolute);
        }

        public int ScaleHeight(int value, ScaleFrom scaleFactorType){
          return (int)Math.Round(((_boundsSpecified & BoundsSpecified.Height) == BoundsSpecified.Height ? GetScaleFactor(scaleFactorType).Height : 1) * value);
        }

        public float ScaleHeight(float value){
            return ScaleHeight(value, ScaleFrom.Absolute);
        }

        public float ScaleHeight(float value, ScaleFrom scaleFactorType){
            return ((_boundsSpecified & BoundsSpecified.Height) == BoundsSpecified.Height ? GetScaleFactor(scaleFactorType).Height : 1) * value;
        }

        public int ScaleX(int value){
           return ScaleX(value, ScaleFrom.Absolute);
        }

        public int ScaleX(int value,ScaleFrom scaleFactorType){
          // X is scaled by the Width factor and gated by the X flag. ScaleY likewise uses the
          // Height factor and the Y flag.
          return (int)Math.Round(((_boundsSpecified & BoundsSpecified.X) == BoundsSpecified.X ? GetScaleFactor(scaleFactorType).Width : 1) * value);
        }

        public int ScaleY(int value){
            return ScaleY(value, ScaleFrom.Absolute);
        }

        public int ScaleY(int value,ScaleFrom scaleFactorType){
          return (int)Math.Round(((_boundsSpecified & BoundsSpecified.Y) == BoundsSpecified.Y ? GetScaleFactor(scaleFactorType).Height : 1) * value);
        }

        public Margins ScaleMargins(Margins value){
          return ScaleMargins(value, ScaleFrom.Absolute);
        }

        public Margins ScaleMargins(Margins value,ScaleFrom scaleFactorType){
            // Margins are gated by the X and Y flags, not by Width and Height. Left and right use
            // the horizontal factor, top and bottom the vertical one. The Margins constructor
            // takes left, right, top, bottom in that order.
            var width = (_boundsSpecified & BoundsSpecified.X) == BoundsSpecified.X ? GetScaleFactor(scaleFactorType).Width : 1;
            var height = (_boundsSpecified & BoundsSpecified.Y) == BoundsSpecified.Y ? GetScaleFactor(scaleFactorType).Height : 1;
            return new Margins((int)Math.Round(value.Left * width),
            (int)Math.Round(value.Right * width),
            (int)Math.Round(value.Top * height),
            (int)Math.Round(value.Bottom * height));
        }


        private SizeF GetScaleFactor(ScaleFrom scaleFactorType)
        {
            // Any value other than Absolute selects the relative factor.
            return scaleFactorType != ScaleFrom.Absolute ? _relValue : _absValue;
        }

        public Size ScaleSize(Size value){
            // This overload always uses _absValue. BoundsSpecified.Size needs both the Width and
            // Height flags, so a mask holding only Width scales neither axis.
            var width = (_boundsSpecified & BoundsSpecified.Size) == BoundsSpecified.Size ? _absValue.Width : 1;
            var height = (_boundsSpecified & BoundsSpecified.Size) == BoundsSpecified.Size ? _absValue.Height : 1;
            return new Size((int)Math.Round(value.Width * width),(int)Math.Round(value.Height * height));
        }

        public Size ScaleSize(Size value,ScaleFrom scaleFactorType){
            var width = (_boundsSpecified & BoundsSpecified.Size) == BoundsSpecified.Size ? GetScaleFactor(scaleFactorType).Width : 1;
            var height = (_boundsSpecified & BoundsSpecified.Size) == BoundsSpecified.Size ? GetScaleFactor(scaleFactorType).Height : 1;
            return new Size((int)Math.Round(value.Width * width),(int)Math.Round(value.Height * height));
        }

        public Point ScaleLocation(Point value){
            return ScaleLocation(value, ScaleFrom.Absolute);
        }

        public Point ScaleLocation(Point value,ScaleFrom scaleFactorType){
            // Location needs both the X and Y flags; with only one of them set, the point is
            // returned unchanged.
            var width = (_boundsSpecified & BoundsSpecified.Location) == BoundsSpecified.Location ? GetScaleFactor(scaleFactorType).Width : 1;
            var height = (_boundsSpecified & BoundsSpecified.Location) == BoundsSpecified.Location ? GetScaleFactor(scaleFactorType).Height : 1;
            return new Point((int)Math.Round(value.X * width),(int)Math.Round(value.Y * height));
        }

        public Rectangle ScaleBounds(Rectangle bounds){
          return ScaleBounds(bounds,ScaleFrom.Absolute,BoundsSpecified.All);
        }

        public Rectangle ScaleBounds(Rectangle bounds,ScaleFrom scaleFactorType){
            return ScaleBounds(bounds,scaleFactorType,BoundsSpecified.All);
        }

        public Rectangle ScaleBounds(Rectangle bounds,BoundsSpecified specified){
          return ScaleBounds(bounds,ScaleFrom.Absolute,specified);
        }

        /// <summary>
        /// The specified parameter is tested flag by flag, and unselected members keep their
        /// original value. Example: (10,20,100,50) at 1.5 with Size gives (10,20,150,75).
        /// </summary>
        public Rectangle ScaleBounds(Rectangle bounds,ScaleFrom scaleFactorType,BoundsSpecified specified){
          var width = GetScaleFactor(scaleFactorType).Width;
          var height = GetScaleFactor(scaleFactorType).Height;

          var nx = bounds.X;
          var ny = bounds.Y;

          if((specified & BoundsSpecified.X) != 0){
            nx = (int)Math.Round(bounds.X * width);
          }
          if((specified & BoundsSpecified.Y) != 0){
            ny = (int)Math.Round(bounds.Y * height);
          }
          var nw = bounds.Width;
          var nh = bounds.Height;
          if((specified & BoundsSpecified.Width) != 0){
            nw = (int)Math.Round(bounds.Width * width);
          }
          if((specified & BoundsSpecified.Height) != 0){
            nh = (int)Math.Round(bounds.Height * height);
          }

          return new Rectangle(nx,ny,nw,nh);
        }

        public Padding ScalePadding(Padding value,ScaleFrom scaleFactorType)
        {
            var width = (_boundsSpecified & BoundsSpecified.X) == BoundsSpecified.X ? GetScaleFactor(scaleFactorType).Width : 1;
            var height = (_boundsSpecified & BoundsSpecified.Y) == BoundsSpecified.Y ? GetScaleFactor(scaleFactorType).Height : 1;
            // Padding takes left, top, right, bottom, unlike Margins. The flags are the same X and
            // Y gates as in ScaleMargins.
            return new Padding((int)Math.Round(value.Left * width),
            (int)Math.Round(value.Top * height),
            (int)Math.Round(value.Right * width),
            (int)Math.Round(value.Bottom * height));
        }

        public Padding ScalePadding(Padding value)
        {
            return ScalePadding(value,ScaleFrom.Absolute);
        }

        /// <summary>
        /// Fonts are replaced first. Control.Scale then multiplies the bounds of the control and
        /// its children by Value.
        /// </summary>
        public void Scale(Control control){
          ScaleFonts(control);
          control.Scale(Value);
        }

        public Font ScaleFont(Font originalFont){
            // Fonts are scaled against the system DPI, not against 96, and only the Width factor
            // is used. Example: system 96 DPI and Value 1.5 turn 8.25 into 12.375. With system 144
            // DPI, the same Value leaves 8.25 unchanged.
            var emSize = (float) Math.Round(originalFont.Size * Value.Width / FromSystemScaleFactor().Value.Width, 4);
            return CreateScaledFont(originalFont, emSize);
        }

        private Font CreateScaledFont(Font originalFont, float size)
        {
            // A new Font is built from the family name, the computed size and the original style.
            return new Font(originalFont.FontFamily.Name, size, originalFont.Style);
        }

        internal void Scale(Control control,ScaleFrom scaleFactorType){
          // Only the exact value Relative takes this branch. Any other value scales absolutely
          // here, although GetScaleFactor would treat non-Absolute values as relative.
          if(scaleFactorType == ScaleFrom.Relative){
            ScaleFontsFromRelative(control);
            control.Scale(_relValue);
          }else{
            Scale(control);
          }
        }

        private void ScaleFontsFromRelative(Control control)
        {
            control.Font = ScaleFont(control.Font, ScaleFrom.Relative);
            // The set is seeded with the root's new font, so children that report that same Font
            // object are not rescaled a second time.
            var rescaled = new HashSet<Font>(new ReferenceComparer<Font>()) {control.Font};
            ScaleFonts(control.Controls,rescaled,false);
        }

        private void ScaleFonts(Control control)
        {
            control.Font = ScaleFont(control.Font);
            var rescaled = new HashSet<Font>(new ReferenceComparer<Font>()) { control.Font };
            ScaleFonts(control.Controls, rescaled, true);
        }

        /// <summary>
        /// A child that has no font of its own reports its parent's Font object, which is already
        /// in the set after the parent was rescaled. Skipping it prevents double scaling. The
        /// recursion continues into children even when the control itself was skipped.
        /// </summary>
        private void ScaleFonts(Control.ControlCollection coll, HashSet<Font> rescaledFonts, bool absolute)
        {
            foreach(Control control in coll){
                if (!rescaledFonts.Contains(control.Font)){
                    control.Font = absolute ? ScaleFont(control.Font) : ScaleFont(control.Font, ScaleFrom.Relative);
                    rescaledFonts.Add(control.Font);
                }
                if (control.HasChildren){
                    ScaleFonts(control.Controls, rescaledFonts, absolute);
                }
            }
        }

        /// <summary>
        /// Divides the monitor DPI by 96. The result has the All mask and a relative factor equal
        /// to its absolute one, and it does not depend on this instance's state.
        /// </summary>
        internal ScaleFactor FromMonitorScaleFactor(Control control){
          return new ScaleFactor(new SizeF(GetMonitorDpi(control).Width/StandardDPI,GetMonitorDpi(control).Height/StandardDPI));
        }

        internal ScaleFactor FromSystemScaleFactor()
        {
            return new ScaleFactor(new SizeF(GetSystemDpi().Width/StandardDPI,GetSystemDpi().Height/StandardDPI));
        }

        internal Font ScaleFont(Font originalFont,ScaleFrom scaleFactorType){
          if(scaleFactorType == ScaleFrom.Absolute) return ScaleFont(originalFont);
          // Relative font scaling multiplies by _relValue.Width alone, with no division by the
          // system factor.
          var emSize = (float) Math.Round(originalFont.Size * _relValue.Width,4);
          return CreateScaledFont(originalFont, emSize);
        }

        public BoundsSpecified BoundsSpecified {
          get {return _boundsSpecified;}
        }

        private static bool IsWindows8Dot1OrNewer{
          get{
            // 6.3 is the NT version number of Windows 8.1, where per-monitor DPI queries begin.
            var windows81 = new Version(6,3,0,0);
            return Environment.OSVersion.Platform == PlatformID.Win32NT &&
            Environment.OSVersion.Version >= windows81;
          }
        }

        public static ScaleFactor operator /(ScaleFactor c1,ScaleFactor c2){
            // Only Value is combined, and the result gets the All mask. Example: 1.5 / 1.25 gives
            // 1.2. A zero divisor yields infinity or NaN rather than an exception.
            return new ScaleFactor(new SizeF(c1.Value.Width/c2.Value.Width, c1.Value.Height/c2.Value.Height));
        }

        public static ScaleFactor operator *(ScaleFactor c1, ScaleFactor c2)
        {
            return new ScaleFactor(new SizeF(c1.Value.Width * c2.Value.Width, c1.Value.Height * c2.Value.Height));
        }

        private static SizeF GetMonitorDpi(Control control){
          if(IsWindows8Dot1OrNewer){
            uint dpiX;
            uint dpiY;

            // Reading control.Handle creates the window handle if it does not exist yet.
            // MONITOR_DEFAULTTONEAREST returns the closest monitor even when the window lies on
            // none.
            var monitor = NativeMethods.MonitorFromWindow(control.Handle,NativeMethods.RetrieveMonitorFlag.MONITOR_DEFAULTTONEAREST);
            // The monitor DPI is returned here; a failing call and older OS versions use the
            // system DPI.
            if (NativeMethods.GetDpiForMonitor(monitor,NativeMethods.MonitorDpiType.MDT_Effective_DPI,out dpiX,out dpiY) == 0)
              return new SizeF(dpiX, dpiY);
          }
          // The integer DPI Size is converted to SizeF so both paths return the same type.
          return (SizeF) GetSystemDpi();
        }

        private static Size GetSystemDpi(){
          Size systemDpi;
          systemDpi = new Size();
          var dc = IntPtr.Zero;
          try{
            dc = NativeMethods.GetDC(IntPtr.Zero); // get the desktop device context
            systemDpi.Width = NativeMethods.GetDeviceCaps(dc,NativeMethods.DeviceCap.HorizontalDPICapIndex);
            systemDpi.Height = NativeMethods.GetDeviceCaps(dc,NativeMethods.DeviceCap.VerticalDPICapIndex);
          }finally{
            // ReleaseDC runs only when GetDC returned a device context.
            if(dc != IntPtr.Zero)
              NativeMethods.ReleaseDC(IntPtr.Zero, dc);
          }

          return systemDpi;
        }
    }

}
