/*
 * Maps enum values to display texts from a ResourceManager and back again, for filling combo boxes
 * and reading their selection.
 */
using System;
using System.Resources;
using System.Windows.Forms;

namespace Lanterex.Vdp.Common.EnumResHelper
{
    /// <summary>
    /// 列挙値をリソースの表示名(キー "型名_値")でコンボボックスに表示する
    /// </summary>
    public static class EnumSelector
    {
        static string GetDisplayName(object value, ResourceManager resourceManager)
        {
            // Example: StretchType.Uniform looks up the key "StretchType_Uniform"; a missing or
            // empty entry falls back to the member name.
            string name = resourceManager.GetString(value.GetType().Name + "_" + value);
            return string.IsNullOrEmpty(name) ? value.ToString() : name;
        }

        /// <param name="bKeepItems">false: 既存の項目を消してから列挙値を追加する</param>
        public static void InitialCombox<T>(ComboBox combo, ResourceManager resourceManager, bool bKeepItems, T selected)
        {
            if (!bKeepItems)
            {
                combo.Items.Clear();
            }
            foreach (object value in Enum.GetValues(typeof(T)))
            {
                combo.Items.Add(GetDisplayName(value, resourceManager));
            }
            // Selection matches by text, so the selected value's display name has to be among the
            // items.
            combo.SelectedItem = GetDisplayName(selected, resourceManager);
        }

        public static T GetEnum<T>(string text, ResourceManager resourceManager)
        {
            foreach (object value in Enum.GetValues(typeof(T)))
            {
                if (GetDisplayName(value, resourceManager) == text)
                {
                    return (T)value;
                }
            }
            // Reached only when no display name matches; Enum.Parse accepts member names and
            // numbers and throws for anything else.
            return (T)Enum.Parse(typeof(T), text);
        }
    }
}
