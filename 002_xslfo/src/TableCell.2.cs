/*
 * Keeps a table cell's state in a flags bit field (1 empty, 2 first in row, 4 last in row, 8
 * hidden, 16 omitted) and caches its row and column spans, read once from properties 204 and 206
 * and never below 1. Column coverage runs from columnIndex to GetEndColumn, which uses the row
 * span. getBorders draws borders once or once per covered column, and always draws the background.
 */
using System;
using gl=torbera.collections.GenericList;
internal class TableCell:ReferenceBlock,ICloneable,IReferenceArea{
private int flags =0;
private int rowSpan =0;
private int colSpan =0;
private int columnIndex =0;
private int extraHeight =0;
public bool IsLastInRow(){
return((flags&4)!=0);
}
public bool IsFirstInRow(){
return((flags&2)!=0);
}
/// <summary>
/// Clearing only flips the bit when it is set, so it never turns a bit on; for example flags 6 with
/// mask 2 gives 4.
/// </summary>
private void SetFlag(int mask,bool value){
if(value){
flags|=mask;
}else{
if((flags&mask)!=0){
flags^=mask;
}
}
}
public bool IsEmpty(){
return((flags&1)!=0);
}
public void SetFirstInRow(bool value){
this.SetFlag(2,value);
}
public void SetLastInRow(bool value){
this.SetFlag(4,value);
}
public void SetEmpty(bool value){
this.SetFlag(1,value);
}
public void SetHidden(bool value){
this.SetFlag(8,value);
}
public void SetOmitted(bool value){
this.SetFlag(16,value);
}
/// <summary>
/// Only grows the cell; for example size 120 against df.ap 100 adds 20 to both df.ap and df.ao._3,
/// and a smaller size changes nothing.
/// </summary>
public void ExpandSize(Orientation orientation,int size){
if(BlockLayoutUtil._1(orientation,db.cmx)){
int d=size-df.ap;
if(d>0){
df.ap+=d;
df.ao._3+=d;
}
}else{
int c=size-df.aq;
if(c>0){
df.aq+=c;
df.ao._4+=c;
}
}
}
/// <summary>
/// 0 means not yet read; a property of 0 or less becomes 1, so the read happens once.
/// </summary>
public int GetRowSpan(){
if(rowSpan==0){
rowSpan=get(204).getInteger();
rowSpan=System.Math.Max(1,rowSpan);
}
return rowSpan;
}
/// <summary>
/// Copies the cached spans, flags and extra height only when the source is a TableCell.
/// </summary>
protected override void initialiseHead(Area source){
base.initialiseHead(source);
if(source is TableCell){
TableCell another=(TableCell)source;
this.extraHeight=another.extraHeight;
this.flags=another.flags;
this.rowSpan=another.rowSpan;
this.columnIndex=another.columnIndex;
this.colSpan=another.colSpan;
}
}
public int GetColSpan(){
if(colSpan==0){
colSpan=get(206).getInteger();
colSpan=System.Math.Max(1,colSpan);
}
return colSpan;
}
public override bool isReferenceArea(){
return true;
}
public int GetColumnIndex(){
return columnIndex;
}
public void SetColumnIndex(int index){
columnIndex=index;
}
/// <summary>
/// The base recalculation and extraHeight are skipped when the parent exists and BlockLayoutUtil._1
/// holds for the two db.cmx values; _2(rc) always runs.
/// </summary>
public override void recalcOwnBPD(RenderContext rc){
bool shouldAdd=true;
Area parent=this._1();
if(parent!=null&&BlockLayoutUtil._1(parent.db.cmx,db.cmx)){
shouldAdd=false;
}
if(shouldAdd){
base.recalcOwnBPD(rc);
df.aq+=extraHeight;
df.ao._4+=extraHeight;
}
this._2(rc);
}
public override string getBlockDescriptionForErrorMessages(){
return "table-cell";
}
/// <summary>
/// For example columnIndex 2 with GetRowSpan 3 gives 4.
/// </summary>
public int GetEndColumn(){
return(columnIndex+GetRowSpan()-1);
}
/// <summary>
/// Both ends are included, so a cell over columns 2 to 4 covers 2, 3 and 4.
/// </summary>
public bool CoversColumn(int column){
int first=columnIndex;
int last=this.GetEndColumn();
return column>=first&&!(column>last);
}
public void SetExtraHeight(int height){
extraHeight=height;
}
public int GetExtraHeight(){
return extraHeight;
}
public override void initialiseBorderSet(){
cv=new BorderSet();
}
public override void getBorders(RenderContext rc,BorderSink append,gl putBackgroundImagesHere,bool backgroundOnly){
BorderRenderer borderer=rc._1(this,df,db,append);
BackgroundRenderer bi=rc._1(this,df,db,append,putBackgroundImagesHere);
if(cv.hasAny()){
if(!(cv._1())){
borderer._1(df,backgroundOnly);
}else{
int start=this.GetColumnIndex();
int end=this.GetEndColumn();
// One call per covered column, with flags marking the first and last, so a span of three gives
// three calls.
for(int j=start;j<=end;j++){
bool spanStart=(j==start);
bool spanEnd=(j==end);
borderer._1(df,backgroundOnly,j,spanStart,spanEnd);
}
}
}
bi._1(df,backgroundOnly);
}
public void ResetBorders(){
cv._1(false);
cvm();
}
public TableCell(){
}
}
