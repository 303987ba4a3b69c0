/*
 * Page-level content object tied to one line. It keeps the logical page number passed to the
 * constructor and takes its width from the area of the line's parent, leaving the width at zero
 * when the line has no parent.
 */
using xslfo.collections;

class PageObjectBase : PdfContentObject , IFontUser 
{
    private int logicalPageNumber = 0;
    private LineArea line = null;
    private int width = 0;

    public PageObjectBase(int logical, int objnumber, LineArea line) : base(objnumber) {
        
        this.logicalPageNumber = logical;
        this.line = line;

        // line must be non-null here, because GetParent is called on it before any check.
        if (line.GetParent() != null) {
            this.width = line.GetParent().area.ao;
        }
    }

    protected override bool usesFonts()
    {
        return true;
    }

    
    public void getFonts(RenderContext rc, GenericMap putHere) {
    }

    public LineArea GetName() {
        return this.line;
    }


    public int GetLogicalPageNumber() {
        return this.logicalPageNumber;
    }

    public int GetOffset() {
        return 0; // always left aligned first
    }

    public int GetWidth() {
        return this.width;
    }
}
