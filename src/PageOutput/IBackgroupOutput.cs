/*
 * Lets an element switch between outputting its background as well (Both, the default) and
 * VariableOnly.
 */
namespace Lanterex.Vdp.PageOutput
{
    public enum BackgroupOutputType
    {
        Both = 0,
        VariableOnly,
    }

    /// <summary>
    /// 出力時に背景を含めるかどうかを切り替えられる要素
    /// </summary>
    public interface IBackgroupOutput
    {
        void SetBackgroundOutputType(BackgroupOutputType whichType);
        BackgroupOutputType GetBackgroundOutputType();
    }
}
