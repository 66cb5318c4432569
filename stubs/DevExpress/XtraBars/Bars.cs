// Replaces DevExpress (DevExpress.XtraBars: bar and docking controller, bar item) for this program.
using System.ComponentModel;
using DevExpress.Utils;

namespace DevExpress.XtraBars
{
    /// <summary>Shared look of the ribbon and the dock panels; the panels take their caption font from it.</summary>
    public class BarAndDockingController : Component, ISupportInitialize
    {
        public BarAndDockingController()
        {
            AppearancesDocking = new DockingAppearances();
            AppearancesDocumentManager = new DocumentManagerAppearances();
            PropertiesBar = new BarControllerProperties();
        }

        public BarAndDockingController(IContainer container) : this()
        {
            container.Add(this);
        }

        public DockingAppearances AppearancesDocking { get; private set; }
        public DocumentManagerAppearances AppearancesDocumentManager { get; private set; }
        public BarControllerProperties PropertiesBar { get; private set; }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    public class DockingAppearances
    {
        public AppearanceObject ActiveTab { get; } = new AppearanceObject();
        public AppearanceObject FloatFormCaption { get; } = new AppearanceObject();
        public AppearanceObject FloatFormCaptionActive { get; } = new AppearanceObject();
        public AppearanceObject HideContainer { get; } = new AppearanceObject();
        public AppearanceObject HidePanelButton { get; } = new AppearanceObject();
        public AppearanceObject HidePanelButtonActive { get; } = new AppearanceObject();
        public AppearanceObject Panel { get; } = new AppearanceObject();
        public AppearanceObject PanelCaption { get; } = new AppearanceObject();
        public AppearanceObject PanelCaptionActive { get; } = new AppearanceObject();
        public AppearanceObject Tabs { get; } = new AppearanceObject();
    }

    public class DocumentManagerAppearances
    {
        public AppearanceObject View { get; } = new AppearanceObject();
    }

    public class BarControllerProperties
    {
        public bool AllowLinkLighting { get; set; }
    }

    /// <summary>An item of the ribbon; the shell only numbers its expand/collapse item.</summary>
    public class BarItem
    {
        public int Id { get; set; }
    }
}
