using System;
using System.ComponentModel.Design;
using Velneto.RISr2.DataWindow.DataWindowBase;
using Velneto.RISr2.DataWindow.FormDesigner.Loader;

namespace Velneto.RISr2.DataWindow.FormDesigner.Host
{
    /// <summary>
    /// Creates the design surfaces of the open forms and gives them the main window's services
    /// (toolbox, solution explorer, output window, property grid).
    /// </summary>
    public class HostSurfaceManager : DesignSurfaceManager
    {
        /// <summary>Creates the manager without services.</summary>
        public HostSurfaceManager() : base()
        {
        }

        /// <summary>Makes every new surface a HostSurface.</summary>
        protected override DesignSurface CreateDesignSurfaceCore(IServiceProvider parentProvider)
        {
            return new HostSurface(parentProvider);
        }

        /// <summary>Offers a service to every surface.</summary>
        public void AddService(Type type, object serviceInstance)
        {
            ServiceContainer.AddService(type, serviceInstance);
        }

        /// <summary>
        /// A surface showing the form file "DataWindow.&lt;fileName&gt;.xml" of the working folder,
        /// for example "Patient.dw" or "Intake.dwc".
        /// </summary>
        public HostSurface GetNewHost(string fileName)
        {
            return Load(new BasicHostLoader("DataWindow." + fileName + ".xml"));
        }

        /// <summary>
        /// A new form named fileName with a root of that type (a data window, a viewer data window
        /// or a data window container), to be saved as "DataWindow.&lt;fileName&gt;.dw.xml" (".dwc.xml"
        /// for a container), shown in a new HostControl (DWCHostControl for a container).
        /// </summary>
        public HostControl GetNewHost(Type rootComponentType, string fileName)
        {
            bool lblnContainer = typeof(DWContainer).IsAssignableFrom(rootComponentType);
            string lstrFile = "DataWindow." + fileName + (lblnContainer ? ".dwc" : ".dw") + ".xml";
            HostSurface loSurface = Load(new BasicHostLoader(rootComponentType, lstrFile, fileName));
            return lblnContainer ? new DWCHostControl(loSurface) : new HostControl(loSurface);
        }

        private HostSurface Load(BasicHostLoader loader)
        {
            HostSurface loSurface = (HostSurface)CreateDesignSurface();
            loSurface.Loader = loader;
            loSurface.BeginLoad(loader);
            if (!loSurface.IsLoaded)
            {
                Exception loError = null;
                foreach (object loLoadError in loSurface.LoadErrors)
                    loError = loError ?? loLoadError as Exception;
                loSurface.Dispose();
                throw new InvalidOperationException("The form '" + loader.fileName + "' could not be loaded.", loError);
            }
            loSurface.Initialize();
            return loSurface;
        }
    }
}
