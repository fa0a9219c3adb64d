// Stand-in for the host program's docking theme: the host is not served and no theme package is.
// DockPanelSuite shows no content until DockPanel.Theme is a theme with all its factories, so this
// theme takes them from the library's own internal default theme. Mono ignores the auto-hide strip's
// region, and the strip spans the whole DockPanel, so it is kept behind the dock windows.
using System;
using System.Reflection;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace HostStandIn
{
    public class StandInTheme : ThemeBase
    {
        public StandInTheme()
        {
            Type defaultType = typeof(ThemeBase).Assembly.GetType("WeifenLuo.WinFormsUI.Docking.DefaultTheme", true);
            ThemeBase library = (ThemeBase)Activator.CreateInstance(defaultType, true);
            foreach (PropertyInfo factory in typeof(DockPanelExtender).GetProperties())
                if (factory.CanWrite)
                    factory.SetValue(Extender, factory.GetValue(library.Extender, null), null);
            Extender.AutoHideStripFactory = new BackStripFactory(Extender.AutoHideStripFactory);
        }

        private class BackStripFactory : DockPanelExtender.IAutoHideStripFactory
        {
            private readonly DockPanelExtender.IAutoHideStripFactory library;

            public BackStripFactory(DockPanelExtender.IAutoHideStripFactory library)
            {
                this.library = library;
            }

            public AutoHideStripBase CreateAutoHideStrip(DockPanel panel)
            {
                AutoHideStripBase strip = library.CreateAutoHideStrip(panel);
                panel.Layout += delegate
                {
                    if (strip.Parent == panel && panel.Controls.GetChildIndex(strip) != panel.Controls.Count - 1)
                        strip.SendToBack();
                };
                return strip;
            }
        }
    }
}
