/*
 * Fixed set of named page sizes. Each size holds a width and height that the unit converter
 * returns from millimetres. A static map keys the sizes by lower-case name so that FromName can
 * look them up without regard to case.
 */
using System;
using xslfo.collections;

class PageSize
{
    public int Width, Height;

    /**
     * Standard page sizes given in millimetres and converted by the unit converter.
     */
    public static readonly PageSize A3 = new PageSize(UnitConverter._1(297), UnitConverter._1(420));
    public static readonly PageSize A4 = new PageSize(UnitConverter._1(210), UnitConverter._1(297));
    public static readonly PageSize A5 = new PageSize(UnitConverter._1(148), UnitConverter._1(210));
    public static readonly PageSize Legal = new PageSize(UnitConverter._1(216), UnitConverter._1(356));
    public static readonly PageSize Tabloid = new PageSize(UnitConverter._1(279), UnitConverter._1(432));
    public static readonly PageSize Letter = new PageSize(UnitConverter._1(216), UnitConverter._1(279));
    public static readonly PageSize Executive = new PageSize(UnitConverter._1(190), UnitConverter._1(254));

    /** the page sizes by lower-case name */
    public static GenericMap sizesByName = new GenericMap();

    public PageSize(int xMps, int yMps) {
        Width = xMps;
        this.Height = yMps;
    }

    /// <summary>
    /// Runs once before the class is first used. Static field initialisers run first in textual
    /// order, so every size above is already built when it is put into the map.
    /// </summary>
    static PageSize()
    {
        sizesByName["a3"] = A3;
        sizesByName["a4"] = A4;
        sizesByName["legal"] = Legal;
        sizesByName["tabloid"] = Tabloid;
        sizesByName["letter"] = Letter;
        sizesByName["executive"] = Executive;
        sizesByName["a5"] = A5;
    
    }

    /// <summary>
    /// Lower-cases the name before the lookup, so "Letter" and "LETTER" both give Letter. A null or
    /// unknown name logs a warning and returns A4.
    /// </summary>
    public static PageSize FromName(String size) {
        if (size == null) {
            torbera.logging.Logger.getLogger().warning("page size is null defaulting to A4");
            return A4;
        }
        
        PageSize ps = (PageSize) sizesByName[size.ToLower()];
        
        if (ps != null) {
            return ps;
        }
        
        torbera.logging.Logger.getLogger().warning("page size is null defaulting to A4");
        return A4;
    }
}
