/// <summary>
/// Abstract class with only a protected constructor and no members.
/// </summary>
internal abstract class TableSectionBase{
protected TableSectionBase(){
}
}
