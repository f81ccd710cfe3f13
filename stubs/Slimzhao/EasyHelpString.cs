// Stand-in for the outside library Slimzhao.EasyHelpString (not available here): it attaches a
// HelpProvider to a form, and a control's F1 help is the form's resource "<control name>.HelpString".
using System.ComponentModel;
using System.Windows.Forms;

namespace Slimzhao
{
    public static class EasyHelpString
    {
        public static void InitHelpProvider(Form form)
        {
            ComponentResourceManager resources = new ComponentResourceManager(form.GetType());
            HelpProvider provider = new HelpProvider();
            SetHelpStrings(provider, resources, form.Controls);
        }

        static void SetHelpStrings(HelpProvider provider, ComponentResourceManager resources, Control.ControlCollection controls)
        {
            foreach (Control c in controls)
            {
                string help = null;
                try
                {
                    help = resources.GetString(c.Name + ".HelpString");
                }
                catch (System.Resources.MissingManifestResourceException)
                {
                }
                if (help != null)
                {
                    provider.SetHelpString(c, help);
                    provider.SetShowHelp(c, true);
                }
                SetHelpStrings(provider, resources, c.Controls);
            }
        }
    }
}
