/*
 * Abstract step that attaches an AttachableBlock to its parent within a LayoutContext and returns
 * a flag.
 */
using System;

abstract class ChildAttacher
{
    public abstract System.Boolean attachChildObjectToParent(LayoutContext context, AttachableBlock block);
}
