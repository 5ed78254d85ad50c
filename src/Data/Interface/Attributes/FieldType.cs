/*
 * Control kinds and text alignments that InterfaceField attributes assign to grid columns;
 * Default, at -1, is set apart from the three real alignments.
 */
namespace WhizzEdit.Data.Interface.Attributes
{
    public enum FieldType
    {
        TextBox,
        ComboBox,
        CheckBox,
        Image,
    }

    public enum FiledAlignment
    {
        Default = -1,
        Left = 0,
        Right = 1,
        Center = 2
    }
}
