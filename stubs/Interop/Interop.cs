// Stand-in for the CAD host's interop assemblies and for the maker's model builder, which can't be
// had here. It holds only the members the plug-in calls. The host stand-in (stubs/Host) implements
// the document interfaces; SwMaster does the model builder's work on plain files.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace SolidWorks.Interop.sldworks
{
    /// <summary>
    /// The host application. The plug-in reaches its members through ISldWorks (src/SolidWorks).
    /// </summary>
    public interface SldWorks
    {
    }

    public interface ModelDoc2
    {
        string GetTitle();
        string GetPathName();
        ModelDocExtension Extension { get; }
        bool Save();
        int SaveAs3(string NewName, int SaveAsVersion, int Options);
    }

    public interface ModelDocExtension
    {
        bool SaveAs(string Name, int Version, int Options, object ExportData, ref int Errors, ref int Warnings);
    }

    public interface AssemblyDoc
    {
        object AddComponent5(string CompName, int ConfigOption, string NewConfigName, bool UseConfigForPartReferences, string ExistingConfigName, double X, double Y, double Z);
    }
}

namespace SolidWorks.Interop.swpublished
{
    /// <summary>
    /// What the host calls on an add-in: connect when it loads, disconnect when it unloads.
    /// </summary>
    public interface ISwAddin
    {
        bool ConnectToSW(object ThisSW, int Cookie);
        bool DisconnectFromSW();
    }
}

namespace SolidWorks.Interop.swconst
{
    public enum swSaveAsVersion_e
    {
        swSaveAsCurrentVersion = 0
    }

    public enum swSaveAsOptions_e
    {
        swSaveAsOptions_Silent = 1
    }

    public enum swRebuildOnActivation_e
    {
        swUserDecision = 0
    }

    public enum swAddComponentConfigOptions_e
    {
        swAddComponentConfigOptions_CurrentSelectedConfig = 0
    }

    public enum swUserPreferenceStringValue_e
    {
        swDefaultTemplatePart = 8,
        swDefaultTemplateAssembly = 9
    }
}
