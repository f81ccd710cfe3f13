/*
 * Identifiers for the page's string resources, numbered from zero in declaration order.
 */
using System.Windows.Forms;


namespace Lanterex.Vdp.Common.Element.NS_VdpPage
{
    public enum VdpPageStringID
    {
        Table_None = 0,
        Bk_Img_Not_Exist,

        PropertyWinTitle,
        VarImageWillDeleted_ss,
    }
}
