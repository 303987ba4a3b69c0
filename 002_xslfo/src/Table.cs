/*
 * Holds a table's columns, an optional header and footer, and an ordered list of bodies, and lays
 * them out and splits them. getAreaImpl builds the part that fits in the available space by moving
 * bodies from the front of this table into a clone until one is too deep or has a page break, then
 * may split that body with czj. positionChildBlocks computes column widths once, stacks header,
 * bodies and footer at growing offsets, and then sums their df.aq values in recalcOwnBPD. Border
 * resolution first assigns column numbers and then runs a resolver picked by TableUtils._2, unless
 * UserAgent.DisableBorderResolution is set.
 */
using System;
using System.Collections;
using gl=torbera.collections.GenericList;
using _is=System.Collections.IList;
using p=xslfo.properties.Property;
using _xp=xslfo.properties;
using _xm=torbera;
using log=torbera.logging.Logger;
using _sb=System.Text.StringBuilder;
using UserAgent=xslfo.UserAgent;
internal class Table:BlockArea,IReferenceArea,IAreaContainer{
/// <summary>
/// Set by the first positionChildBlocks call, so column widths are computed once and reused by
/// later layout passes.
/// </summary>
private bool columnsCalculated =false;
private bool overflowDiscarded =false;
private TableHeader header =null;
private TableFooter footer =null;
/// <summary>
/// CloneTable calls Clone on this array, so CalculateColumnWidths must have run before a table is
/// cloned.
/// </summary>
protected int[]columnWidths =null;
private int totalColumnWidth =0;
private bool skipBorderResolution=false;
/// <summary>
/// A null column is ignored; otherwise the column is appended and reparented to this table.
/// </summary>
public void AddColumn(TableColumn column){
if(column!=null){
columns.Add(column);
column.setParent(this);
}
}
/// <summary>
/// A null body is ignored; the rest keep their order, which getAreaImpl relies on when it takes
/// bodies from the front.
/// </summary>
public void AddBody(TableBody body){
if(body!=null){
bodies.Add(body);
body._1(true);
body.setParent(this);
}
}
public int[]GetColumnWidths(){
return columnWidths;
}
/// <summary>
/// Each of these caches a yes/no answer: 0 means not yet computed, 1 means yes and -1 means no.
/// </summary>
private short layoutHandlerState =0;
private short omitHeaderState =0;
private short omitFooterState =0;
private gl columns =new gl();
private gl bodies =new gl();
public Table(){
}
/// <summary>
/// Sums the widths LayoutFactory returns; for example widths 100, 150 and 50 give totalColumnWidth
/// 300.
/// </summary>
private void CalculateColumnWidths(int width){
columnWidths=LayoutFactory._1(this)._1(this,width);
totalColumnWidth=0;
for(int i=0;i<columnWidths.Length;i++){
totalColumnWidth+=columnWidths[i];
}
}
public TableHeader GetHeader(){
return header;
}
public TableFooter GetFooter(){
return footer;
}
public gl GetBodies(){
return bodies;
}
/// <summary>
/// Space left for bodies is context.bi minus context._2 minus header and footer df.aq. For example
/// 500 - 100 - 150 - 250 = 0, which counts as no room, so getAreaImpl gives up before cloning.
/// </summary>
private bool HasNoRoomForBodies(LayoutContext context){
int available=context.bi-context._2;
if(header!=null){
available-=header.df.aq;
}
if(footer!=null){
available-=footer.df.aq;
}
if(available<=0){
return true;
}
return false;
}
public override BlockArea getAreaImpl(LayoutContext context){
if(this.HasNoRoomForBodies(context)){
return null;
}
// The same figure as HasNoRoomForBodies, recomputed here because it is decreased as each body is
// moved into the clone.
int available=context.bi-context._2;
if(header!=null){
available-=header.df.aq;
}
if(footer!=null){
available-=footer.df.aq;
}
// CloneTable gives the clone empty body and column lists, so only bodies moved below end up in it;
// cvo runs on this table after the clone is taken.
Table tableClone=(Table)this.CloneTable();
cvo();
tableClone.initialiseHead(this);
tableClone.czl(this);
if(bodies.Count>0){
TableBody bodyToAdd=null;
while(bodies.Count>0){
bodyToAdd=(TableBody)bodies.first();
// Stops at the first body that is too deep, so body order is kept. The loop ends with bodyToAdd
// set to that body, or to the last one moved if all fit; only the former is split below.
if(bodyToAdd.df.aq>available){
break;
}
// The first argument is true only while the clone has no body yet and context.bj is set, so a
// later body never gets the top-of-page exemption.
if(bodyToAdd.containsChildrenWithPageBreaks((context.bj&&tableClone.bodies.Count==0))){
break;
}
// RemoveFirst takes the body out of this table, so what stays in this table is the part not yet
// laid out.
tableClone.AddBody((TableBody)bodies.RemoveFirst());
available-=bodyToAdd.df.aq;
}
if(bodyToAdd!=null&&bodies.Count>0){
LayoutContext cx=context;
cx.bi=available;
TableBody secondBody=(TableBody)bodyToAdd.czj(cx);
if(secondBody!=null){
tableClone.AddBody(secondBody);
// The split part's depth is charged against the remaining space like a whole body.
available-=secondBody.getBlockProgressionDimension();
}
}
}
// When OmitHeaderAtBreak holds, the header is dropped from this table, which keeps the bodies not
// yet placed; the clone keeps the header CloneTable copied. Otherwise SetHeader just reparents the
// header to this table.
if(header!=null){
if(OmitHeaderAtBreak()){
this.SetHeader((TableHeader)null);
}else{
this.SetHeader(header);
}
}
// The footer is set or cleared on the clone, the part placed now; this table keeps its own footer
// reference.
if(footer!=null){
if(OmitFooterAtBreak()){
tableClone.SetFooter((TableFooter)null);
}else{
tableClone.SetFooter(footer);
}
}
// No body fitted, so cvq runs and null tells the caller nothing of the table could be placed.
if(tableClone.GetBodies().Count==0){
cvq();
return null;
}
return tableClone;
}
public void SetHeader(TableHeader value){
header=value;
if(value!=null){
value.setParent(this);
value._1(true);
}
}
public void SetFooter(TableFooter value){
footer=value;
if(value!=null){
value.setParent(this);
value._1(true);
}
}
/// <summary>
/// Header and footer are shared with the original, while columns are cloned one by one and
/// reparented to the new table through AddColumn.
/// </summary>
public object CloneTable(){
Table obj=(Table)base.Clone();
obj.header=this.header;
obj.footer=this.footer;
obj.columns=new gl();
obj.bodies=new gl();
obj.columnWidths=(int[])this.columnWidths.Clone();
obj.totalColumnWidth=this.totalColumnWidth;
foreach(TableColumn table_columnIn in columns){
TableColumn table_column=(TableColumn)table_columnIn.Clone();
obj.AddColumn(table_column);
}
return obj;
}
/// <summary>
/// Only the first body gets the caller's top-of-page value; every later body is checked as not at
/// the top.
/// </summary>
public override bool containsChildrenWithPageBreaks(bool currentlyAtTopOfPage){
foreach(TableBody tableBody in this.bodies){
if(tableBody.containsChildrenWithPageBreaks(currentlyAtTopOfPage)){
return true;
}
currentlyAtTopOfPage=false;
}
return false;
}
public override void processBeforeCalculatingIndents(RenderContext rc){
this.ResolveBorders(rc);
}
/// <summary>
/// Columns without property 199 take the next number in sequence, ones with it take its value, and
/// values below 1 are logged and raised to 1. Numbers are stored zero-based and the next default is
/// one past the last. For example no property, no property, then 5 gives stored numbers 0, 1 and 4.
/// </summary>
private void AssignColumnNumbers(){
if(this.columns==null){
return;
}
int nextNumber=0;
foreach(TableColumn col in columns){
int colNum=nextNumber;
if(col._1((short)199)){
p prop=col.get(199);
colNum=prop.getInteger();
if(colNum<1){
_sb _temp=new _sb("fo:table-column");
_temp.Append(" element has invalid ");
_temp.Append(PropertyNames.azd[199]);
_temp.Append(" attribute '");
_temp.Append(colNum);
_temp.Append("'");
log.getLogger().warning(_temp.ToString());
colNum=1;
}
}else if(colNum<1){
colNum=1;
}
int newCol=colNum-1;
col.SetColumnNumber(newCol);
nextNumber=colNum+1;
}
}
/// <summary>
/// Column numbers are assigned before the resolver runs, and init must come before resolve.
/// </summary>
public void ResolveBorders(RenderContext rc){
if(this.columns!=null){
AssignColumnNumbers();
}
BorderResolver resolver=null;
if(!UserAgent.DisableBorderResolution){
if(TableUtils._2(this)){
resolver=rc.dkh();
}else{
resolver=rc.dki();
}
}
if(resolver!=null){
resolver.init(rc,this);
resolver.resolve();
}
}
/// <summary>
/// An out-of-range index gives null instead of throwing.
/// </summary>
public TableColumn GetColumn(int index){
if(index>=0&&index<columns.Count){
return(TableColumn)columns[index];
}
return null;
}
public gl GetColumns(){
return columns;
}
/// <summary>
/// Maximum of GetMaxCellDepth over header, bodies and footer; 0 when the table has none of them.
/// </summary>
public int GetMaxCellSpan(){
int ipd=0;
if(header!=null){
ipd=System.Math.Max(ipd,header.GetMaxCellDepth());
}
foreach(TableBody body in this.bodies){
ipd=System.Math.Max(ipd,body.GetMaxCellDepth());
}
if(footer!=null){
ipd=System.Math.Max(ipd,footer.GetMaxCellDepth());
}
return ipd;
}
/// <summary>
/// Starts from the number of columns, raised by any property 199 value larger than it, or from
/// GetMaxCellSpan when there are no columns, then raised by the first body's GetMaxRowCellSpan. For
/// example 3 columns, one with 199 = 5, and a first-body value of 4 give 5.
/// </summary>
public int GetColumnCount(){
int count=0;
if(this.columns!=null&&this.columns.Count>0){
count=this.columns.Count;
foreach(TableColumn col in this.columns){
int val=col._3((short)199)?col.get(199).getInteger():0;
count=System.Math.Max(count,val);
}
}else{
count=this.GetMaxCellSpan();
}
if(this.bodies.Count>0){
TableBody body=(TableBody)this.bodies.first();
count=System.Math.Max(count,body.GetMaxRowCellSpan());
}
return count;
}
/// <summary>
/// The orientation returned by cuk is applied to the table, its columns and each section; borders
/// are resolved last, after all traits are set.
/// </summary>
public override void calculateTraitsRecursively(RenderContext rc,Orientation orientationOfParent){
orientationOfParent=cuk(orientationOfParent);
this._2(orientationOfParent);
if(this.columns!=null){
foreach(TableColumn col in this.columns){
col._2(orientationOfParent);
}
}
if(header!=null){
header.calculateTraitsRecursively(rc,orientationOfParent);
}
foreach(TableBody body in bodies){
body.calculateTraitsRecursively(rc,orientationOfParent);
}
if(footer!=null){
footer.calculateTraitsRecursively(rc,orientationOfParent);
}
if(!this.skipBorderResolution){
this.ResolveBorders(rc);
}
}
public void SetSkipBorderResolution(bool value){
skipBorderResolution=value;
}
public override bool isEmpty(){
return this.bodies==null||this.bodies.Count==0;
}
public bool IsOverflowDiscarded(){
return this.overflowDiscarded;
}
public void SetOverflowDiscarded(bool value){
this.overflowDiscarded=value;
}
/// <summary>
/// Widths come from df.ao._3 on the first call; if they add up to more than df.ap, df.ap is widened
/// to the total plus _25().
/// </summary>
public override void positionChildBlocks(RenderContext rc,Area controllingReferenceArea,int blockProgressionDimensionLimit,bool discardOverflow){
if(!columnsCalculated){
columnsCalculated=true;
this.CalculateColumnWidths(df.ao._3);
}
if(totalColumnWidth>df.ap){
df.ap=totalColumnWidth+this._25();
}
int bpos=0;
// The table becomes the controlling reference area for its own sections, whatever the caller
// passed.
controllingReferenceArea=this;
// Sections are stacked in order by bpos. For example a header 40 deep and bodies 100 and 60 deep
// put the bodies at 40 and 140 and the footer at 200.
if(header!=null){
global::_3._1(rc,db.cmx,controllingReferenceArea,this,header,bpos);
header.positionChildBlocks(rc,controllingReferenceArea,header.czm(),header._6());
bpos+=header.df.aq;
}
foreach(TableBody body in this.bodies){
global::_3._1(rc,db.cmx,controllingReferenceArea,this,body,bpos);
body.positionChildBlocks(rc,controllingReferenceArea,body.czm(),body._6());
bpos+=body.df.aq;
}
if(footer!=null){
global::_3._1(rc,db.cmx,controllingReferenceArea,this,footer,bpos);
footer.positionChildBlocks(rc,controllingReferenceArea,footer.czm(),footer._6());
bpos+=footer.df.aq;
}
// Row widths need the cell widths just set by positioning, and recalcOwnBPD needs the section
// depths.
this.UpdateRowWidths();
recalcOwnBPD(rc);
}
public override void performPostLayoutExpansionAndAlignment(RenderContext rc){
czc();
if(header!=null){
header.performPostLayoutExpansionAndAlignment(rc);
}
foreach(TableBody body in this.bodies){
body.performPostLayoutExpansionAndAlignment(rc);
}
if(footer!=null){
footer.performPostLayoutExpansionAndAlignment(rc);
}
}
/// <summary>
/// Each section is shifted with _2 and then passes the same offset down to its children.
/// </summary>
public override void offsetChildren(int x,int y){
if(header!=null){
header._2(x,y);
header.offsetChildren(x,y);
}
if(footer!=null){
footer._2(x,y);
footer.offsetChildren(x,y);
}
foreach(Area body in this.bodies){
body._2(x,y);
body.offsetChildren(x,y);
}
}
/// <summary>
/// The sum of the estimated depths of header, bodies and footer; 0 for an empty table.
/// </summary>
protected override int getEstimatedDepthImpl(){
int depth=0;
if(header!=null){
depth+=header.getEstimatedDepth();
}
foreach(TableBody body in this.bodies){
depth+=body.getEstimatedDepth();
}
if(footer!=null){
depth+=footer.getEstimatedDepth();
}
return depth;
}
private void UpdateRowWidths(){
if(header!=null){
header.UpdateCellPadding();
}
foreach(TableBody body in this.bodies){
body.UpdateCellPadding();
}
if(footer!=null){
footer.UpdateCellPadding();
}
}
public int GetTotalColumnWidth(){
return totalColumnWidth;
}
public override string getBlockDescriptionForErrorMessages(){
return "table";
}
/// <summary>
/// With a header present the first header row is returned even when bodies exist; null when there
/// is neither header nor body.
/// </summary>
public BlockArea getFirstChild(){
if(this.header!=null){
return this.header.GetFirstRow();
}else if(bodies.size()>0){
TableBody body=(TableBody)bodies.first();
return body.GetFirstRow();
}
return null;
}
/// <summary>
/// Only the last body is looked at; the footer is never returned.
/// </summary>
public BlockArea getLastChild(){
if(this.bodies.size()>0){
TableBody body=(TableBody)bodies.last();
return body.GetLastRow();
}
return null;
}
/// <summary>
/// Builds a clone holding only the rows SplitOffRows takes from the last body; null when the table
/// has no bodies.
/// </summary>
public BlockArea tearOffLastChildren(){
if(this.bodies.size()>0){
Table tableClone=(Table)this.CloneTable();
tableClone._1(this);
tableClone.setParent(this._1());
TableBody bodyToRemove=(TableBody)bodies.last();
tableClone.AddBody((TableBody)bodyToRemove.SplitOffRows());
return tableClone;
}
return null;
}
/// <summary>
/// True when every row of every body keeps with next, and also when there are no rows at all.
/// </summary>
public bool allChildrenHaveKeepWithNext(){
foreach(TableBody body in this.bodies){
for(RowNode cell=body.GetRowList().dat();cell!=null;cell=cell.aao){
TableRow tableRow=cell._1;
if(!tableRow.keepWithNextOnPage()){
return false;
}
}
}
return true;
}
/// <summary>
/// Returns false as soon as the running row count passes one, so zero or one row gives true.
/// </summary>
public bool onlyOneChild(){
int rowCount=0;
foreach(TableBody body in this.bodies){
rowCount+=body.GetRowCount();
if(rowCount>1){
return false;
}
}
if(rowCount>1){
return false;
}
return true;
}
protected override _is getChildrenForSplitting(){
return this.bodies;
}
/// <summary>
/// The header and footer depths are what splitting keeps apart from the bodies; 0 when the section
/// is absent.
/// </summary>
protected override int sizeOfHeader(){
if(header!=null){
return header.df.aq;
}
return 0;
}
protected override int sizeOfTrailer(){
if(footer!=null){
return footer.df.aq;
}
return 0;
}
/// <summary>
/// Only the first body is reported, and null when there are no bodies.
/// </summary>
protected override gl getChildrenWhichWouldNeedToSplitForThisToSplit(){
if(bodies.Count==0){
return null;
}
gl result=new gl();
result.Add(this.bodies.first());
return result;
}
public override void moveMarkers(){
if(header!=null){
header.moveMarkers();
}
if(footer!=null){
footer.moveMarkers();
}
foreach(TableBody body in this.bodies){
body.moveMarkers();
}
}
/// <summary>
/// Moves the footer by bn when BlockLayoutUtil._2 holds. For example a last body with df._5 300 and
/// df.aq 100 and a footer at 350 give bn = 200 - 350 = -150, after which the footer is positioned
/// again.
/// </summary>
public override void moveContentWhichNeedsMovingAfterSplit(RenderContext rc,Area controllingReferenceArea){
if(this.footer==null){
return;
}
if(this.bodies.size()>0){
TableBody body=(TableBody)this.bodies.last();
if(BlockLayoutUtil._2(this)){
int ay=body.df._5-body.df.aq;
int bn=ay-footer.df._5;
this.footer._2(0,bn);
footer.offsetChildren(0,bn);
footer.positionChildBlocks(rc,controllingReferenceArea,footer.czm(),footer._6());
}
}
}
/// <summary>
/// Only the last body's last row absorbs the expansion.
/// </summary>
public override void expandLastRowToMeetTableHeight(RenderContext rc,int expansion){
if(this.bodies!=null&&this.bodies.size()>0){
TableBody body=(TableBody)this.bodies.last();
body.expandLastRowToMeetTableHeight(rc,expansion);
}
}
/// <summary>
/// df.aq is cza() plus the depth of header, every body and footer, then _2(rc) runs with the new
/// value.
/// </summary>
public override void recalcOwnBPD(RenderContext rc){
if(TableUtils._1(this)){
df.aq=cza();
}else{
df.aq=cza();
}
if(header!=null){
df.aq+=header.df.aq;
}
foreach(TableBody body in this.bodies){
df.aq+=body.df.aq;
}
if(footer!=null){
df.aq+=footer.df.aq;
}
this._2(rc);
}
/// <summary>
/// Recomputes the last body's depth first, then moves the footer by -shift. For example body df._5
/// 300 and df.aq 100 give bodyEnd 200; a footer at 250 gives shift 50 and a move of -50.
/// </summary>
protected override void performPostSplitPatching(RenderContext rc){
if(footer!=null&&this.bodies!=null&&this.bodies.size()>0){
TableBody body=(TableBody)this.bodies.last();
body.recalcOwnBPD(rc);
if(BlockLayoutUtil._2(body)){
int bodyEnd=body.df._5-body.df.aq;
int shift=footer.df._5-bodyEnd;
if(shift!=0){
footer._2(0,-shift);
footer.offsetChildren(0,-shift);
}
}
}
}
/// <summary>
/// Property 209 is read on the first call only; later changes to it are not seen.
/// </summary>
private bool OmitHeaderAtBreak(){
if(omitHeaderState==0){
if(get(209).getBool()){
omitHeaderState=1;
}else{
omitHeaderState=-1;
}
}
return omitHeaderState==1;
}
/// <summary>
/// Same caching as OmitHeaderAtBreak, using property 208.
/// </summary>
private bool OmitFooterAtBreak(){
if(omitFooterState==0){
if(get(208).getBool()){
omitFooterState=1;
}else{
omitFooterState=-1;
}
}
return omitFooterState==1;
}
/// <summary>
/// The answer from the first flow is cached, so later calls with another flow get the same result.
/// </summary>
public bool HasLayoutHandler(FlowContext flow){
if(layoutHandlerState==0){
IRegionHolder holder=(IRegionHolder)flow.cqy._1(typeof(IRegionHolder));
if(holder==null){
layoutHandlerState=-1;
}else{
layoutHandlerState=1;
}
}
return layoutHandlerState==1;
}
}
