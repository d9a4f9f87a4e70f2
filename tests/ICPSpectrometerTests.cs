using System;
using System.Reflection;
using System.Windows.Forms;
using AtomPluginNet;
using Xunit;

namespace Tests
{
    public class ICPSpectrometerTests
    {
        private const string Name = "ICPSpectrometer";

        [Fact]
        public void HostShowsThePluginAndItsPagesSwitch()
        {
            Ui.Run(() =>
            {
                var host = Ui.StartHost();
                try
                {
                    using (var boxes = new MessageBoxes())
                    {
                        var plugin = Ui.Show(host, Name);
                        Assert.Equal("ИСП спектрометр", plugin.ATOM_Plugin_GetExternalName());
                        Assert.Equal(AtomIconToolbarCategory.Device, plugin.ATOM_Icon_ToolbarCategory());
                        var tabs = Ui.Get<TabControl>(plugin, "tabControlMain");
                        Ui.Get<Button>(plugin, "buttonGoToPageAnalysis").PerformClick();
                        Assert.Equal("tabPageAnalysis", tabs.SelectedTab.Name);
                        Ui.Get<Button>(plugin, "buttonGoToPageMethod").PerformClick();
                        Assert.Equal("tabPageMethod", tabs.SelectedTab.Name);
                    }
                }
                finally { host.Close(); }
            });
        }

        [Fact]
        public void PlasmaSettingsWithoutStagesAreRefusedAsWrongStageCount()
        {
            Ui.Run(() =>
            {
                var host = Ui.StartHost();
                try
                {
                    using (var boxes = new MessageBoxes())
                    {
                        var plugin = Ui.Show(host, Name);
                        var settings = Ui.Field(plugin, "serviceSettings");
                        var plasma = settings.GetType().GetField("PlasmaSettings").GetValue(settings);
                        var stages = plasma.GetType().GetField("Stages") as MemberInfo ?? plasma.GetType().GetProperty("Stages");
                        if (stages is FieldInfo f) f.SetValue(plasma, null); else ((PropertyInfo)stages).SetValue(plasma, null);
                        var fill = plugin.GetType().GetMethod("FillPlasmaSettings", BindingFlags.Static | BindingFlags.NonPublic);
                        var e = Assert.Throws<TargetInvocationException>(() => fill.Invoke(null, new object[] { settings, null }));
                        Assert.IsType<ApplicationException>(e.InnerException);
                    }
                }
                finally { host.Close(); }
            });
        }

        [Fact]
        public void ExposureEventsAreTakenOnlyWithDifferentPlasmaViews()
        {
            Ui.Run(() =>
            {
                var host = Ui.StartHost();
                try
                {
                    using (var boxes = new MessageBoxes())
                    {
                        var plugin = (IMeasurementEventReceiverNet)Ui.Show(host, Name);
                        var settings = Ui.Field(plugin, "serviceSettings");
                        var use = settings.GetType().GetField("Mirror_UseDifferentPlasmaViewPositions");
                        use.SetValue(settings, false);
                        Assert.False(plugin.Used(0, 0));
                        use.SetValue(settings, true);
                        Assert.True(plugin.Used(0, 0));
                        Assert.False(plugin.Used(1, 0));
                    }
                }
                finally { host.Close(); }
            });
        }
    }
}
