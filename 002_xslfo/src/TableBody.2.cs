/*
 * Holds the rows of one table body and lays them out, splits them and measures them. getAreaImpl
 * fills a new body with the rows that fit in context.bi. Rows that keep with next or have
 * multi-row cells are held back as pending and move only together with a later row that can be
 * committed, and a leftover row may then be split with czj. positionChildBlocks stacks rows by
 * their df.aq, and recalcOwnBPD sums the same depths. UpdateRowSpans carries cells with a column
 * span over later rows through SpanInfo entries in pendingSpans.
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
internal class TableBody:BlockArea,_76{
private BorderSpec borderSpec =null;
/// <summary>
/// Starts at UserAgent.MaxRowsInTableBeforeRendering; IncreaseRowLimit raises it by 100 each call.
/// </summary>
private int rowLimit=UserAgent.MaxRowsInTableBeforeRendering;
private RowList rows =new RowList();
private gl pendingSpans =new gl();
public TableBody(){
}
/// <summary>
/// A null row is ignored; while czg() is false, czf runs on this body and on a parent Table before
/// the row is added.
/// </summary>
public void AddRow(TableRow row){
if(row!=null){
if(!czg()){
czf();
Area parent=this._1();
if(parent!=null&&parent is Table){
Table tablep=(Table)parent;
tablep.czf();
}
}
rows._1(row);
row.setParent(this);
}
}
/// <summary>
/// Works on the row GetLastRow returns. Every pending span is counted down and its cell added to
/// that row, even the span just dropped at zero. j only advances when nothing was removed, since
/// RemoveAt shifts later entries. A cell with span 3 gets remainingRows 2 and is added to the rows
/// of the next two calls. Spans created here are not applied to this same row.
/// </summary>
public void UpdateRowSpans(){
if(rows.dav()>0){
TableRow removeRow=rows._1();
int j=0;
while(j<pendingSpans.Count){
SpanInfo rart=(SpanInfo)pendingSpans[j];
rart.remainingRows--;
if(rart.remainingRows<=0){
pendingSpans.RemoveAt(j);
}else{
j++;
}
removeRow.AddSpanningCell(rart.Cell);
}
foreach(TableCell table_cell in removeRow.GetCells()){
int rsTemp=table_cell.GetColSpan();
if(rsTemp>1){
SpanInfo temp=new SpanInfo();
temp.Cell=table_cell;
temp.startIndex=table_cell.GetColumnIndex();
temp.endIndex=table_cell.GetEndColumn();
temp.remainingRows=rsTemp-1;
pendingSpans.Add(temp);
}
}
}
}
public gl GetPendingSpans(){
return this.pendingSpans;
}
public void AppendRow(TableRow row){
if(row!=null){
czf();
rows._2(row);
row.setParent(this);
}
}
/// <summary>
/// Adds to the current df.aq without resetting it, and stops after the first row whose df._5 is
/// negative, that row included.
/// </summary>
protected void SumRowHeights(){
if(rows.dau()){
return;
}
TableRow tableRow=null;
for(RowNode node=rows.dat();node!=null;node=node.aao){
tableRow=node._1;
df.aq+=tableRow.df.aq;
if(tableRow.df._5<0){
break;
}
}
}
public int GetRowCount(){
return rows.dav();
}
public RowList GetRowList(){
return rows;
}
/// <summary>
/// A row with cvr() set always counts, one with cvp() set only when not at the top; only the first
/// row can see the top-of-page value.
/// </summary>
public override bool containsChildrenWithPageBreaks(bool currentlyAtTopOfPage){
for(RowNode node=rows.dat();node!=null;node=node.aao){
TableRow gRow=node._1;
bool isColumnBreak=gRow.cvp();
bool hasBreakAfter=gRow.cvr();
if(hasBreakAfter||(isColumnBreak&&!currentlyAtTopOfPage)){
return true;
}
currentlyAtTopOfPage=false;
}
return false;
}
/// <summary>
/// The clone gets a new BorderSpec built from the source's rather than the same object; a null
/// source leaves the body unchanged.
/// </summary>
protected override void initialiseHead(Area source){
TableBody sourceToReturn=(TableBody)source;
if(sourceToReturn==null){
return;
}
if(sourceToReturn.borderSpec!=null){
this.borderSpec=new BorderSpec(sourceToReturn.borderSpec);
}
base.initialiseHead(source);
}
/// <summary>
/// pending counts rows at the front held back until a later row can be committed; accumulatedIpd is
/// the space still free, starting at context.bi.
/// </summary>
public override BlockArea getAreaImpl(LayoutContext context){
int pending=0;
TableBody tBodyClone=new TableBody();
tBodyClone.initialiseHead(this);
tBodyClone.czl(this);
int accumulatedIpd=context.bi;
bool hitBreak=false;
bool throughSpecCondForAllRows=false;
while(rows.dav()-pending>0){
TableRow tRow=rows._1(pending);
bool isColumnBreak=tRow.cvp();
bool hasBreakAfter=tRow.cvr();
// A row with cvp() set ends the loop unless context.bj is set.
if(isColumnBreak&&!context.bj){
hitBreak=true;
break;
}
// The row fits with room to spare; hasBreakAfter only records hitBreak here and the loop goes on.
if(accumulatedIpd-tRow.df.aq>0){
bool incrementNumber=false;
if(context.bj){
incrementNumber=true;
}else if(tRow.HasMultiRowCell()){
incrementNumber=false;
}else if(!tRow.keepWithNextOnPage()){
incrementNumber=true;
}
if(incrementNumber){
// All held-back rows move ahead of this row, so row order is kept.
for(;pending>0;pending--){
tBodyClone.AddRow(rows._3());
}
tBodyClone.AddRow(rows._3());
}else{
pending++;
}
// context.bj only applies to the first row considered.
context.bj=false;
accumulatedIpd-=tRow.df.aq;
if(hasBreakAfter){
hitBreak=true;
}
}else{
// The row fits only if its reducible part is dropped. For example with 50 free, depth 80 and
// reducible depth 40, 50 - 40 = 10 > 0, so the row is taken and the loop stops.
int reducibleDepth=TableUtils.dmf(tRow);
if((accumulatedIpd-(tRow.df.aq-reducibleDepth))<=0){
break;
}
throughSpecCondForAllRows=true;
bool incrementNumber=false;
if(context.bj){
incrementNumber=true;
}else if(tRow.HasMultiRowCell()){
incrementNumber=false;
}else if(!tRow.keepWithNextOnPage()){
incrementNumber=true;
}
if(incrementNumber){
for(;pending>0;pending--){
tBodyClone.AddRow(rows._3());
}
tBodyClone.AddRow(rows._3());
}else{
pending++;
}
context.bj=false;
accumulatedIpd-=tRow.df.aq;
if(!hasBreakAfter){
break;
}
hitBreak=true;
break;
}
}
// No break was hit and every row fitted in full, so the next row, if any is left after the pending
// ones, may be split into what fits.
if((hitBreak==false)&&(throughSpecCondForAllRows==false)&&(rows.dav()>pending)){
// The row is split unless tRow._1(accumulatedIpd) holds and either the new body already has rows
// or context.bj is not set; a row with a multi-row cell is never split here.
TableRow tRow=rows._1(pending);
bool hasToRemove=true;
if(tRow._1(accumulatedIpd)){
if(tBodyClone.rows.dav()>0){
hasToRemove=false;
}else if(!context.bj){
hasToRemove=false;
}
}
if(tRow.HasMultiRowCell()){
hasToRemove=false;
}
if(hasToRemove){
LayoutContext rowContext=context;
rowContext.bi=accumulatedIpd;
// The split part counts as at the top only when the new body is still empty.
rowContext.bj=(context.bj&&(tBodyClone.GetRowCount()==0));
TableRow gTempRow=(TableRow)tRow.czj(rowContext);
if(gTempRow!=null){
for(;pending>0;pending--){
tBodyClone.AddRow(rows._3());
}
tBodyClone.AddRow(gTempRow);
}
}
}
// Rows still held as pending stay in this body; an empty result gives null.
if(tBodyClone.GetRowCount()==0){
return null;
}
tBodyClone.RecalcRowsBpd(context._1);
return tBodyClone;
}
protected void ResetRows(){
for(RowNode node=rows.dat();node!=null;node=node.aao){
TableRow tRow=node._1;
tRow.AlignCells();
}
}
protected void RecalcRowsBpd(RenderContext rc){
for(RowNode node=rows.dat();node!=null;node=node.aao){
TableRow tRow=node._1;
tRow.recalcOwnBPD(rc);
}
}
public gl GetTableColumns(){
Table table=TableLookup._1(this);
if(table!=null){
return table.GetColumns();
}
return null;
}
/// <summary>
/// Maximum ChildCount over the rows, checking at most UserAgent.MaxRowsToConsiderForLayout + 1 of
/// them; for example a limit of 10 checks 11 rows.
/// </summary>
public int GetMaxCellDepth(){
int ipd=0;
int chk=0;
for(RowNode node=rows.dat();node!=null;node=node.aao){
TableRow row=node._1;
if(chk++>UserAgent.MaxRowsToConsiderForLayout){
break;
}
ipd=System.Math.Max(ipd,row.ChildCount());
}
return ipd;
}
public override void calculateTraitsRecursively(RenderContext rc,Orientation orientationOfParent){
if(this is IReferenceArea){
orientationOfParent=cuk(orientationOfParent);
}
this._2(orientationOfParent);
int chk=0;
for(RowNode node=rows.dat();node!=null;node=node.aao){
TableRow row=node._1;
// Rows for which cvn() holds are skipped.
if(!row.cvn()){
row.calculateTraitsRecursively(rc,orientationOfParent);
}
if(chk>200){
if(chk++>UserAgent.MaxRowsInTableBeforeRendering){
return;
}
}
}
}
public override void positionChildBlocks(RenderContext rc,Area controllingReferenceArea,int blockProgressionDimensionLimit,bool discardOverflow){
int bpos=0;
if(rows!=null&&rows.dav()>0){
// Only the row GetLastRow returns gets SetFlag(true); every other row is reset to false.
TableRow requestedRowToSplit=rows._1();
bool discard=BlockLayoutUtil.dlm(db.cmx);
for(RowNode node=rows.dat();node!=null;node=node.aao){
TableRow row=node._1;
row.SetFlag(object.ReferenceEquals(row,requestedRowToSplit));
global::_3._1(rc,db.cmx,controllingReferenceArea,this,row,bpos);
row.positionChildBlocks(rc,controllingReferenceArea,row.czm(),row._6());
row.ResolveSpans(rc,node,discard);
bpos+=row.df.aq;
// When discarding, positioning stops after the first row whose df._5 is negative, so later rows
// keep their old positions.
if(discard&&row.df._5<0){
break;
}
}
}
recalcOwnBPD(rc);
}
public override void performPostLayoutExpansionAndAlignment(RenderContext rc){
czc();
for(RowNode row=rows.dat();row!=null;row=row.aao){
TableRow tRow=(TableRow)row._1;
tRow.performPostLayoutExpansionAndAlignment(rc);
}
}
public override void offsetChildren(int x,int y){
for(RowNode node=rows.dat();node!=null;node=node.aao){
TableRow row=node._1;
row._2(x,y);
row.offsetChildren(x,y);
}
}
protected override int getEstimatedDepthImpl(){
int noOfLineToReturn=0;
for(RowNode node=rows.dat();node!=null;node=node.aao){
TableRow table_row=node._1;
noOfLineToReturn+=table_row.getEstimatedDepth();
}
return noOfLineToReturn;
}
/// <summary>
/// Each row's df.ap becomes _22() + _24() plus all its cells' df.ap, for example 2 + 3 + 100 + 150
/// = 255; it stops at the first row whose df._5 is negative, leaving that row unchanged.
/// </summary>
public void UpdateCellPadding(){
for(RowNode node=rows.dat();node!=null;node=node.aao){
TableRow table_row=node._1;
if(table_row.df._5<0){
return;
}
int cellChk=0;
cellChk+=table_row._22();
cellChk+=table_row._24();
foreach(TableCell table_cell in table_row.GetCells()){
cellChk+=table_cell.df.ap;
}
table_row.df.ap=cellChk;
}
}
public BlockArea GetFirstRow(){
if(this.rows.dav()>0){
return this.rows.dax();
}
return null;
}
public BlockArea GetLastRow(){
if(this.rows.dav()>0){
return rows._1();
}
return null;
}
/// <summary>
/// The first row is always taken; further ones are taken only while the row inspected keeps with
/// next. Null when there are no rows.
/// </summary>
public BlockArea SplitOffRows(){
if(rows.dav()>0){
TableBody tBody=new TableBody();
tBody._1(this);
tBody.czl(this);
tBody.setParent(this._1());
while(rows.dav()>0){
if(tBody.rows.dav()==0){
tBody.AddRow(rows._4());
}else{
TableRow tRow=rows._1();
if(!tRow.keepWithNextOnPage()){
break;
}
tBody.AppendRow(rows._4());
}
}
return tBody;
}
return null;
}
protected override _is getChildrenForSplitting(){
return rows.daw();
}
public override void moveMarkers(){
for(RowNode node=rows.dat();node!=null;node=node.aao){
TableRow trow=node._1;
trow.moveMarkers();
}
}
protected override gl getChildrenWhichWouldNeedToSplitForThisToSplit(){
gl temp2=new gl();
for(RowNode node=rows.dat();node!=null;node=node.aao){
temp2.Add(node._1);
}
return temp2;
}
/// <summary>
/// Looks at no more than the first 25 rows.
/// </summary>
public int GetMaxRowCellSpan(){
int tcn=25;
int temp=0;
RowNode row=this.rows.dat();
for(;(row!=null)&&(tcn-->0);row=row.aao){
TableRow tRow=(TableRow)row._1;
temp=System.Math.Max(temp,tRow.GetSpanHeight());
}
return temp;
}
/// <summary>
/// The last row is expanded and then realigned so its cells follow the new height.
/// </summary>
public override void expandLastRowToMeetTableHeight(RenderContext rc,int expansion){
if(this.rows!=null&&this.rows.dav()>0){
TableRow newLastOne=this.rows._1();
newLastOne.expandLastRowToMeetTableHeight(rc,expansion);
newLastOne.performPostLayoutExpansionAndAlignment(rc);
}
}
public void ResetRowSpans(){
if(this.rows!=null){
for(RowNode node=rows.dat();node!=null;node=node.aao){
TableRow tRow=node._1;
tRow.ClearCellsState();
}
}
}
/// <summary>
/// When there are no rows the method returns before _2(rc) runs; otherwise it uses the same stop
/// rule as SumRowHeights.
/// </summary>
public override void recalcOwnBPD(RenderContext rc){
df.aq=0;
if(TableUtils._1(this)){
df.aq=base._3();
}else{
df.aq=cza();
}
if(rows.dau()){
return;
}
TableRow tableRow=null;
for(RowNode node=rows.dat();node!=null;node=node.aao){
tableRow=node._1;
df.aq+=tableRow.df.aq;
if(tableRow.df._5<0){
break;
}
}
this._2(rc);
}
/// <summary>
/// TableHeader returns false here; bodies allow a partial table to be rendered.
/// </summary>
public virtual bool permitRenderOfPartialTable(){
return true;
}
public int GetRowLimit(){
return this.rowLimit;
}
public void IncreaseRowLimit(){
this.rowLimit+=100;
}
public BorderSpec GetBorderSpec(){
return this.borderSpec;
}
public BorderSpec CreateBorderSpec(){
borderSpec=new BorderSpec();
return borderSpec;
}
/// <summary>
/// Serial of the first row, or 0 when the body is empty; GetLastRowPosition does the same with the
/// last row.
/// </summary>
public long GetFirstRowPosition(){
if(this.rows.dav()==0){
return 0;
}
TableRow thisRow=this.rows.dax();
return thisRow.GetSerial();
}
public long GetLastRowPosition(){
if(this.rows.dav()==0){
return 0;
}
TableRow thisRow=this.rows._1();
return thisRow.GetSerial();
}
}
