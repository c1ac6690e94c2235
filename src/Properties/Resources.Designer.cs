namespace BBCeditor.Properties
{
    /// <summary>
    /// Strongly typed access to Properties/Resources.resx (toolbar images).
    /// </summary>
    internal class Resources
    {
        private static System.Resources.ResourceManager resourceMan;
        private static System.Globalization.CultureInfo resourceCulture;

        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new System.Resources.ResourceManager("BBCeditor.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static System.Drawing.Bitmap fam_align_center
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("fam_align_center", resourceCulture); }
        }

        internal static System.Drawing.Bitmap fam_align_left
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("fam_align_left", resourceCulture); }
        }

        internal static System.Drawing.Bitmap fam_align_right
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("fam_align_right", resourceCulture); }
        }

        internal static System.Drawing.Bitmap fam_bold
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("fam_bold", resourceCulture); }
        }

        internal static System.Drawing.Bitmap fam_code
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("fam_code", resourceCulture); }
        }

        internal static System.Drawing.Bitmap fam_color
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("fam_color", resourceCulture); }
        }

        internal static System.Drawing.Bitmap fam_email
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("fam_email", resourceCulture); }
        }

        internal static System.Drawing.Bitmap fam_horizontal
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("fam_horizontal", resourceCulture); }
        }

        internal static System.Drawing.Bitmap fam_img
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("fam_img", resourceCulture); }
        }

        internal static System.Drawing.Bitmap fam_italic
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("fam_italic", resourceCulture); }
        }

        internal static System.Drawing.Bitmap fam_list
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("fam_list", resourceCulture); }
        }

        internal static System.Drawing.Bitmap fam_marquee
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("fam_marquee", resourceCulture); }
        }

        internal static System.Drawing.Bitmap fam_new
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("fam_new", resourceCulture); }
        }

        internal static System.Drawing.Bitmap fam_open
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("fam_open", resourceCulture); }
        }

        internal static System.Drawing.Bitmap fam_preview_back
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("fam_preview_back", resourceCulture); }
        }

        internal static System.Drawing.Bitmap fam_preview_refresh
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("fam_preview_refresh", resourceCulture); }
        }

        internal static System.Drawing.Bitmap fam_quote
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("fam_quote", resourceCulture); }
        }

        internal static System.Drawing.Bitmap fam_save
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("fam_save", resourceCulture); }
        }

        internal static System.Drawing.Bitmap fam_saveas
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("fam_saveas", resourceCulture); }
        }

        internal static System.Drawing.Bitmap fam_size
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("fam_size", resourceCulture); }
        }

        internal static System.Drawing.Bitmap fam_spell
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("fam_spell", resourceCulture); }
        }

        internal static System.Drawing.Bitmap fam_spoiler
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("fam_spoiler", resourceCulture); }
        }

        internal static System.Drawing.Bitmap fam_strike
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("fam_strike", resourceCulture); }
        }

        internal static System.Drawing.Bitmap fam_subscript
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("fam_subscript", resourceCulture); }
        }

        internal static System.Drawing.Bitmap fam_superscript
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("fam_superscript", resourceCulture); }
        }

        internal static System.Drawing.Bitmap fam_table
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("fam_table", resourceCulture); }
        }

        internal static System.Drawing.Bitmap fam_table_auto
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("fam_table_auto", resourceCulture); }
        }

        internal static System.Drawing.Bitmap fam_table_col
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("fam_table_col", resourceCulture); }
        }

        internal static System.Drawing.Bitmap fam_table_head
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("fam_table_head", resourceCulture); }
        }

        internal static System.Drawing.Bitmap fam_table_row
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("fam_table_row", resourceCulture); }
        }

        internal static System.Drawing.Bitmap fam_tt
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("fam_tt", resourceCulture); }
        }

        internal static System.Drawing.Bitmap fam_underline
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("fam_underline", resourceCulture); }
        }

        internal static System.Drawing.Bitmap fam_url
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("fam_url", resourceCulture); }
        }
    }
}
