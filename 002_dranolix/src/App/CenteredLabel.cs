/*
 * Draws a non-focusable control that fills its client area and paints its Text horizontally
 * centered, and sizes itself to the measured text. OnPaint picks one of two renderers:
 * PaintManaged draws with GDI+ brushes, and PaintNative draws the background through the
 * visual-styles API and the text through GDI+. Both renderers derive their colors from BackColor,
 * ForeColor, Enabled and UseSystemColors. Size is recomputed from TextMeasurer in the constructor,
 * in ApplyFont and whenever the font changes.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
namespace App
{
    internal class CenteredLabel : System.Windows.Forms.Control
    {
        /// <summary>
        /// When true and BackColor is the known Window color, an enabled control paints with system
        /// colors instead of its own.
        /// </summary>
        private bool useSystemColors;
        /// <summary>
        /// Read only in OnPaint, and the setter does not invalidate, so a change shows at the next
        /// repaint.
        /// </summary>
        private bool managedPaint;
        public CenteredLabel()
        {
            BackColor = System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.Window);
            Font = System.Windows.Forms.Control.DefaultFont;
            TabStop = false;
            // Text is assigned before the size is computed so that the first size matches the
            // initial text and font. CalculateSize reads Handle, which creates the window handle
            // here.
            Text = StringTable.GetString(25);
            this.Size = CalculateSize();
            // ResizeRedraw repaints the whole area on resize, which centered text needs, and
            // UserPaint hands all drawing to OnPaint.
            SetStyle(System.Windows.Forms.ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(System.Windows.Forms.ControlStyles.DoubleBuffer, true);
            SetStyle(System.Windows.Forms.ControlStyles.ResizeRedraw, true);
            SetStyle(System.Windows.Forms.ControlStyles.UserPaint, true);
        }

        public bool ManagedPaint
        {
            get
            {
                return managedPaint;
            }

            set
            {
                managedPaint = value;
            }
        }

        public bool UseSystemColors
        {
            get
            {
                return useSystemColors;
            }

            set
            {
                useSystemColors = value;
                // Both renderers read this flag, so the control is repainted at once.
                Invalidate();
            }
        }

        public void ApplyFont(System.Drawing.Font font)
        {
            Font = font;
            // Setting Font raises FontChanged only for a different font, so this resize also runs
            // when the same font is applied again.
            this.Size = CalculateSize();
        }

        public override string ToString()
        {
            return Text;
        }

        protected override void OnFontChanged(System.EventArgs e)
        {
            base.OnFontChanged(e);
            this.Size = CalculateSize();
            Invalidate();
        }

        /// <summary>
        /// Only font changes and construction reach this method, so changing Text alone leaves the
        /// size unchanged.
        /// </summary>
        private System.Drawing.Size CalculateSize()
        {
            return TextMeasurer.MeasureText(Handle, Font, Text);
        }

        /// <summary>
        /// When disabled, a Window background becomes Control and the text turns GrayText unless
        /// ForeColor is Control. When enabled with UseSystemColors on a Window background, the
        /// colors become Control and WindowText. In every other case BackColor and ForeColor are
        /// used unchanged.
        /// </summary>
        protected void PaintManaged(System.Windows.Forms.PaintEventArgs e)
        {
            bool windowBackground = BackColor.ToKnownColor() == System.Drawing.KnownColor.Window;
            System.Drawing.Color backColor = BackColor;
            System.Drawing.Color textColor = ForeColor;
            if (!Enabled)
            {
                if (windowBackground)
                {
                    backColor = System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.Control);
                }

                if (ForeColor.ToKnownColor() != System.Drawing.KnownColor.Control)
                {
                    textColor = System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.GrayText);
                }
            }
            else if (UseSystemColors && windowBackground)
            {
                backColor = System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.Control);
                textColor = System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.WindowText);
            }

            using (System.Drawing.SolidBrush backBrush = new System.Drawing.SolidBrush(backColor))
            {
                e.Graphics.FillRectangle(backBrush, ClientRectangle);
            }

            using System.Drawing.StringFormat format = new System.Drawing.StringFormat();
            format.Alignment = System.Drawing.StringAlignment.Center;
            using (System.Drawing.SolidBrush textBrush = new System.Drawing.SolidBrush(textColor))
            {
                e.Graphics.DrawString(Text, Font, textBrush, ClientRectangle, format);
            }
        }

        protected void PaintNative(System.Windows.Forms.PaintEventArgs e)
        {
            System.Drawing.Rectangle bounds = ClientRectangle;
            // The native drawing calls need the client bounds as a left/top/right/bottom structure
            // rather than a Rectangle.
            NativeMethods.NativeRect rect = default(NativeMethods.NativeRect);
            rect.Left = bounds.Left;
            rect.Top = bounds.Top;
            rect.Right = bounds.Right;
            rect.Bottom = bounds.Bottom;

            System.IntPtr hdc = e.Graphics.GetHdc();
            if (BackColor.ToKnownColor() != System.Drawing.KnownColor.Window)
            {
                // While an HDC is held, the Graphics object cannot draw, so it is released around
                // the GDI+ fill and then taken again.
                e.Graphics.ReleaseHdc(hdc);
                using (System.Drawing.SolidBrush backBrush = new System.Drawing.SolidBrush(BackColor))
                {
                    e.Graphics.FillRectangle(backBrush, ClientRectangle);
                }

                hdc = e.Graphics.GetHdc();
            }
            else if (Enabled & !UseSystemColors)
            {
                System.IntPtr theme = NativeMethods.OpenThemeData(Handle, StringTable.GetString(1));
                NativeMethods.NativeOptions options = default(NativeMethods.NativeOptions);
                options.Size = (uint)Marshal.SizeOf(options);
                options.Flags = 4u;
                NativeMethods.DrawThemeBackgroundEx(theme, hdc, 1, 1, ref rect, ref options);
                // The theme handle is closed only when OpenThemeData returned one.
                if (theme != System.IntPtr.Zero)
                {
                    NativeMethods.CloseThemeData(theme);
                }
            }
            else
            {
                System.IntPtr theme = NativeMethods.OpenThemeData(Handle, StringTable.GetString(10));
                System.IntPtr brush = NativeMethods.GetThemeSysColorBrush(theme, 15);
                NativeMethods.FillRect(hdc, ref rect, brush);
                if (brush != System.IntPtr.Zero)
                {
                    NativeMethods.DeleteObject(brush);
                }

                if (theme != System.IntPtr.Zero)
                {
                    NativeMethods.CloseThemeData(theme);
                }
            }

            // The HDC must be released before DrawString, because GDI+ cannot draw while it is
            // held.
            e.Graphics.ReleaseHdc(hdc);

            uint color;
            // An explicit ForeColor is honoured only when the control is enabled. A WindowText or
            // disabled foreground takes a theme system color, and the index used depends on
            // Enabled.
            if (Enabled && ForeColor.ToKnownColor() != System.Drawing.KnownColor.WindowText)
            {
                color = NativeMethods.RGB(ForeColor.R, ForeColor.G, ForeColor.B);
            }
            else
            {
                System.IntPtr theme = NativeMethods.OpenThemeData(Handle, StringTable.GetString(10));
                color = NativeMethods.GetThemeSysColor(theme, Enabled ? 6 : 16);
                if (theme != System.IntPtr.Zero)
                {
                    NativeMethods.CloseThemeData(theme);
                }
            }

            using System.Drawing.StringFormat format = new System.Drawing.StringFormat();
            format.Alignment = System.Drawing.StringAlignment.Center;
            // The packed native color is split back into channels to build a GDI+ Color.
            System.Drawing.Color textColor = System.Drawing.Color.FromArgb(NativeMethods.GetRValue(color), NativeMethods.GetGValue(color), NativeMethods.GetBValue(color));
            using (System.Drawing.SolidBrush textBrush = new System.Drawing.SolidBrush(textColor))
            {
                e.Graphics.DrawString(Text, Font, textBrush, ClientRectangle, format);
            }
        }

        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            bool themed = NativeMethods.IsThemeActive();
            // This reduces to DesignMode, no active theme, or ManagedPaint. For example, with a
            // theme active and ManagedPaint false outside the designer, the native renderer is
            // used.
            if (this.DesignMode || (!themed || themed && ManagedPaint))
            {
                PaintManaged(e);
            }
            else
            {
                PaintNative(e);
            }

            // Called after drawing, so Paint event handlers draw on top of the label.
            base.OnPaint(e);
        }
    }
}
