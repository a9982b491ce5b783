using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace sw_fa_prod_selector_online.Common.Extends
{
    public static class ControlExtends
    {
        /// <summary>
        /// Removes every control, as Clear does, then disposes them and the fonts set on them or
        /// their children, so that a rebuilt list releases its window and GDI handles. A font that
        /// a control only takes from its parent is left alone. The rebuild often runs inside an
        /// event of one of the removed controls, so they are disposed once that event is over.
        /// </summary>
        public static void ClearAndDispose(this Control.ControlCollection controls)
        {
            List<Control> removed = controls.Cast<Control>().ToList();
            List<Font> fonts = removed.SelectMany(OwnFonts).Distinct().ToList();
            controls.Clear();
            Action dispose = () =>
            {
                removed.ForEach(x => x.Dispose());
                fonts.ForEach(x => x.Dispose());
            };
            if (controls.Owner.IsHandleCreated)
            {
                controls.Owner.BeginInvoke(dispose);
            }
            else
            {
                dispose();
            }
        }

        private static IEnumerable<Font> OwnFonts(Control control)
        {
            IEnumerable<Font> children = control.Controls.Cast<Control>().SelectMany(OwnFonts);
            return control.Font != control.Parent?.Font ? children.Concat(new[] { control.Font }) : children;
        }
    }
}
