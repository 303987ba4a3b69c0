/*
 * Handles list-item-body elements: warns when property 86 is not specified, builds a
 * ListItemBodyArea, and hands it to the nearest ListItem ancestor as its after child, warning when
 * no label was placed first.
 */
using torbera.logging;

/// <summary>
/// The ListItemBodyHandler class.
/// </summary>
internal class ListItemBodyHandler : BlockElementHandler
{
	#region FOcontext implementation
	protected override void checkAttributesAndConfigure(Block block)
	{
		// Only a warning; the block is still built.
		if (!block.HasSpecifiedProperty(86))
			Logger.getLogger().warning("fo:list-item-body at "+block.GetLocationText()+" has no start-indent attribute, will overlap fo:list-item-label, usually start-indent='body-start()'");
	}

	protected override Block makeBlock(){
		return new ListItemBodyArea();
	}

	public override bool attachChildObjectToParent(LayoutContext context, Block block)
	{
		FlowObject2 parentObj = block.GetParent();
		// Walks up past any non-ListItem ancestors; if none is found it returns false and the body
		// is attached nowhere.
		while (parentObj != null) {
			if (parentObj is ListItem) {
				ListItem listItem = (ListItem)parentObj;
				
				// A null IsPlacedInFlow() only triggers a warning; the body is attached either
				// way.
				if (listItem.IsPlacedInFlow() == null) {
					Logger.getLogger().warning(context.getDocumentPosition()+" an fo:list-block should contain an fo:list-item-label before the fo:list-item-body, this is a warning only, output will still be correct");
				}
				listItem.SetAfterChild((ListItemBodyArea) block);
				return true;
			}
			
			parentObj = parentObj.GetParent();
		}
		return false;
	}

	#endregion

}
