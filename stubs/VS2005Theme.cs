/*
 * Stand-in for the VS2005 theme of DockPanelSuite, whose package is not served. It is compiled into
 * the program and hands on to the theme that DockPanelSuite 3.1.1 carries inside itself (the
 * internal DefaultTheme): it copies that theme's skin, colours, services, renderer, measures and
 * every extender factory. It draws no tabs of its own.
 */
using System;
using System.Reflection;

namespace WeifenLuo.WinFormsUI.Docking
{
    public class VS2005Theme : ThemeBase
    {
        public VS2005Theme()
        {
            ThemeBase inner = (ThemeBase)Activator.CreateInstance(typeof(ThemeBase).Assembly.GetType("WeifenLuo.WinFormsUI.Docking.DefaultTheme"), true);
            Skin = inner.Skin;
            ColorPalette = inner.ColorPalette;
            ImageService = inner.ImageService;
            PaintingService = inner.PaintingService;
            ToolStripRenderer = (System.Windows.Forms.ToolStripRenderer)typeof(ThemeBase)
                .GetProperty("ToolStripRenderer", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(inner, null);
            Measures.DockPadding = inner.Measures.DockPadding;
            Measures.SplitterSize = inner.Measures.SplitterSize;
            Measures.AutoHideSplitterSize = inner.Measures.AutoHideSplitterSize;
            Measures.AutoHideTabLineWidth = inner.Measures.AutoHideTabLineWidth;
            foreach (PropertyInfo factory in typeof(DockPanelExtender).GetProperties())
            {
                if (factory.Name.EndsWith("Factory") && factory.CanWrite)
                {
                    factory.SetValue(Extender, factory.GetValue(inner.Extender, null), null);
                }
            }
        }
    }
}
