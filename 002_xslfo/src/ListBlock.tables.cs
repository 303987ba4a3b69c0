/// <summary>
/// Page splitting of a list block, item by item as TableBody splits by rows.
/// </summary>
internal partial class ListBlock
{
    /// <summary>
    /// Takes the leading items that fit into the available space into a new list block; this one
    /// keeps the rest. An item with keep-with-next is taken only together with the next one. A
    /// break-before ends the part before the item unless the page is still empty, a break-after
    /// ends it after the item. The first item that does not fit whole is split. Returns null when
    /// nothing can be taken.
    /// </summary>
    public override Block getAreaImpl(BreakContext context) {
        var head = new ListBlock();
        head.initialiseHead(this);
        head.CopyInstanceId(this);
        var available = context.AvailableSpace;
        var atTop = context.AtTopOfPage;
        // Items that fit but keep with the next one wait here until an item that may end the part
        // is taken.
        var held = 0;
        while (listItems.Count - held > 0) {
            var item = (ListItem) listItems[held];
            if (BreakTypeHelper.IsPageBreak(item.GetBreakAfterType()) && !(atTop && head.listItems.Count == 0 && held == 0)) {
                break;
            }
            var itemHeight = item.area.SpaceBefore + item.area.Height;
            if (itemHeight <= available) {
                available -= itemHeight;
                atTop = false;
                var last = listItems.Count - held == 1;
                if (!item.keepWithNextWithinPage() || last || item.IsPageBreakBefore()) {
                    for (; held >= 0; held--) {
                        head.AddChild((ListItem) listItems.RemoveFirst());
                    }
                    held = 0;
                } else {
                    held++;
                }
                if (item.IsPageBreakBefore()) {
                    break;
                }
                continue;
            }
            // The item does not fit whole: its first part goes with the items before it.
            var itemContext = new BreakContext(context);
            itemContext.AvailableSpace = available;
            itemContext.AtTopOfPage = atTop && head.listItems.Count == 0 && held == 0;
            var part = (ListItem) item.SplitBlock(itemContext);
            // At the top of a page the held items are taken even when the next item cannot be
            // split, so the page is not left empty.
            if (part != null || context.AtTopOfPage) {
                for (; held > 0; held--) {
                    head.AddChild((ListItem) listItems.RemoveFirst());
                }
            }
            if (part != null) {
                head.AddChild(part);
            }
            break;
        }
        if (head.listItems.Count == 0) {
            return null;
        }
        return head;
    }
}
