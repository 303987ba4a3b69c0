/**
 * Registers a line as a named destination on a page.
 */
class BoxPlacement {

    /** writes the destination for the line
    **/
    public void WriteDestination(Page page, BoxLayout fpl) {
        LineArea fl = fpl.GetLine();
        
        // setup
        ForwardReference alc = new ForwardReference(fpl.GetId());
        alc.SetPriority(fl.area.at);
        alc.SetTarget(fl);
        
        if (fl != null) fl.ComputeRegionBefore();
        
        alc.SetXPosition(fl.area._5);
        alc.SetYPosition(fl.area._6);
        
        page._1(alc);
        
        IPdfDictionary rbl = page.dtd();
        
        // The same id names the forward reference and this dictionary key, so the two must stay
        // equal. The value refers to object number GetOrder.
        rbl._1(new PdfName(fpl.GetId()), new ObjectReference(fpl.GetOrder()) );
        
        PageTracker prx  = page.dtc().dtr();
        prx._1(fpl);
    }

    public void Place(Page page, BoxLayout fpl) {
        WriteDestination(page, fpl);
    }
}
