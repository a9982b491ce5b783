namespace sw_fa_prod_selector_online.UI.Properties
{
    /// <summary>
    /// The images of Resources.resx.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCode()]
    [global::System.Runtime.CompilerServices.CompilerGenerated()]
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new global::System.Resources.ResourceManager("sw_fa_prod_selector_online.UI.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture { get; set; }

        private static global::System.Drawing.Bitmap Image(string name)
        {
            return (global::System.Drawing.Bitmap)ResourceManager.GetObject(name, Culture);
        }

        internal static global::System.Drawing.Bitmap Selected => Image("Selected");

        internal static global::System.Drawing.Bitmap Switch_Close => Image("Switch_Close");

        internal static global::System.Drawing.Bitmap Switch_Open => Image("Switch_Open");

        internal static global::System.Drawing.Bitmap UnSelect => Image("UnSelect");

        internal static global::System.Drawing.Bitmap cancel_collection => Image("cancel_collection");

        internal static global::System.Drawing.Bitmap collect1 => Image("collect1");

        internal static global::System.Drawing.Bitmap defaultImg => Image("defaultImg");

        internal static global::System.Drawing.Bitmap delete => Image("delete");

        internal static global::System.Drawing.Bitmap empty_02 => Image("empty_02");

        internal static global::System.Drawing.Bitmap empty_03 => Image("empty_03");

        internal static global::System.Drawing.Bitmap first_page => Image("first_page");

        internal static global::System.Drawing.Bitmap ic_back => Image("ic_back");

        internal static global::System.Drawing.Bitmap ic_list => Image("ic_list");

        internal static global::System.Drawing.Bitmap ic_list_blue => Image("ic_list_blue");

        internal static global::System.Drawing.Bitmap ic_preview => Image("ic_preview");

        internal static global::System.Drawing.Bitmap ic_preview_blue => Image("ic_preview_blue");

        internal static global::System.Drawing.Bitmap model_cancel_collect => Image("model_cancel_collect");

        internal static global::System.Drawing.Bitmap model_collect1 => Image("model_collect1");

        internal static global::System.Drawing.Bitmap next_page => Image("next_page");

        internal static global::System.Drawing.Bitmap page_last => Image("page_last");

        internal static global::System.Drawing.Bitmap pre_page => Image("pre_page");
    }
}
