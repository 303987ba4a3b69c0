/*
 * Handles list-item-label elements: warns when property 87 is not specified, builds a
 * ListItemLabelArea, and hands it to the nearest ListItem ancestor as its before child.
 */
using torbera.logging;

/// <summary>
/// The ListItemLabelHandler class.
/// </summary>
internal class ListItemLabelHandler : BlockElementHandler
{
	#region FOcontext implementation

	protected override void checkAttributesAndConfigure(Block block)
	{

		// Only a warning; the block is still built.
		if (!block.HasSpecifiedProperty(87))
			Logger.getLogger().warning("fo:list-item-label at "+block.GetLocationText()+" has no end-indent attribute, will overlap fo:list-item-body, usually end-indent='label-end()'");
	}

	protected override Block makeBlock(){
		return new ListItemLabelArea();
	}
	

	public override bool attachChildObjectToParent(LayoutContext context, Block block) 
	{
		FlowObject2 parentObj = block.GetParent();
		// Walks up until a ListItem is found; with none it returns false and the label is attached
		// nowhere.
		while (parentObj != null) {
			if (parentObj is ListItem) {
				ListItem listItem = (ListItem) parentObj;
				listItem.SetBeforeChild((ListItemLabelArea) block);
				return true;
			}
			// Warns for each ListItemBodyArea passed on the way up, but still attaches to the
			// ListItem above it.
			if (parentObj is ListItemBodyArea) {
				Logger.getLogger().warning(context.getDocumentPosition()+
					" found an fo:list-item-label contained in an fo:list-item-body, fo:list-item-label should be child of fo:list-item");
			}
			parentObj = parentObj.GetParent();
		}
		return false;
	}

	#endregion

}
