/*
 * Represents a table column with a width and a zero-based number, set by
 * Table.AssignColumnNumbers. recalcOwnBPD does nothing, so a column adds no block depth. Before
 * drawing, getBorders takes the background color from property 27 and, when it is transparent,
 * from the parent table.
 */
using System;
using gl = torbera.collections.GenericList;
using p=xslfo.properties.Property;
internal class TableColumn:Area,ICloneable,_76{
private int width =0;
private int columnNumber =0;
public override object Clone(){
return base.Clone();
}
public int GetColumnNumber(){
return columnNumber;
}
public void SetColumnNumber(int number){
columnNumber=number;
}
public override void recalcOwnBPD(RenderContext rc){
}
public override bool isReferenceArea(){
return true;
}
public void getBorders(RenderContext rc,BorderSink append,gl putBackgroundImagesHere,bool backgroundOnly){
ColorValue cb=this.get(27).getColor(this);
if(cb.IsTransparent()){
Area body=base._1();
if(body is Table){
Table table=(Table)body;
cb=table.get(27).getColor(table);
if(!(cb.IsTransparent())){
// A non-transparent color found on the table is stored on the column, so later calls use it
// directly.
this._1((short)27,cb);
}
}
}
BorderRenderer borderer=rc._1(this,df,db,append);
BackgroundRenderer bi=rc._1(this,df,db,append,putBackgroundImagesHere);
borderer._1(df,true);
bi._1(df,backgroundOnly);
}
public void SetWidth(int value){
width=value;
}
public int GetWidth(){
return width;
}
public TableColumn(){
}
}
