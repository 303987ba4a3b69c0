using System;
using System.Text;

/**
 * Records the position and identity of a line used as a destination.
 */
class BoxLayout {
    private int pageNumber = 0;
    private int order = 0;
    private String id;
    private int x = 0;
    private int y = 0;
    private int width = 0;
    private LineArea line = null;
    /// <summary>
    /// Shared by all instances. Ids start at 100 and are written in hex, so the first is "DL64" and
    /// the next "DL65".
    /// </summary>
    static long nextId = 100;

    public BoxLayout(LineArea line, int logicalPageNumber, int widthMps) {
        this.line = line;
        // When the line becomes a destination, it is marked through SetFirstInPage(true).
        if (this.line != null) this.line.SetFirstInPage(true);
        
        this.pageNumber = logicalPageNumber;
        this.width = widthMps;
        
        // The position is copied now, from a line if there is one. A later SetPosition replaces it
        // without touching the line's area.
        if (this.line != null) {
            this.x = line.area._5;

            this.y = line.area._6;
        }

        StringBuilder sb = new StringBuilder();
        
        // make unique tag from hex (cannot contain spaces).
        sb.Append("DL" + Convert.ToString(nextId++, 16));
        
        // save name
        this.id = sb.ToString();
    }

    public int GetWidth() {
        return this.width;
    }

    public int GetOffset() {
        return 0; // always left aligned first
    }

    public int GetPageNumber() {
        return this.pageNumber;
    }

    public void SetOrder(int a) {
        this.order = a;
    }

    public int GetOrder() {
        return this.order;
    }

    public void SetPosition (int x, int y) {
        this.x = x;
        this.y = y;
    }

    public int GetX() {
        return this.x;
    }

    public int GetY() {
        return this.y;
    }

    public String GetId() {
        return this.id;
    }

    public LineArea GetLine() {
        return this.line;
    }

    /// <summary>
    /// Takes the layout options of the render context. A line destination reads none of them.
    /// </summary>
    public void Configure(object options) {
    }
}
