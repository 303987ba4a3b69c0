/// <summary>
/// A TableBody for headers that does not allow partial table rendering.
/// </summary>
internal class TableHeader:TableBody{
public TableHeader(){
}
public override bool permitRenderOfPartialTable(){
return false;
}
}
