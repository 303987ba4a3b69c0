/*
 * Plain holder exposing one public list of items, with no behaviour.
 */
using torbera.exceptions;

internal class ItemListHolder {
  public ObjectList Items;
}
