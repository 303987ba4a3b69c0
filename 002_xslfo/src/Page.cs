using System;
using xslfo.collections;

/**
 * a page being written: collects the text, graphics, links and destinations drawn on it.
 */
internal partial class Page {
}
