namespace WhizzEdit.Data.Types
{
}
