/*
 * Doubly linked list of table rows whose head, tail and count are kept in step by each add and
 * remove. Positional reads and RemoveAt walk from the head, so they take time proportional to the
 * index. Rows are matched by reference, not by Equals. Clone copies each row through its own Clone
 * into a fresh list, and accept hands the visitor every non-null row from head to tail.
 */
using System;
using System.Collections;
using torbera.exceptions;

internal class RowList : ICloneable, IAreaSource {
  private int count;
  private int modificationCount;

  // doubly linked list of rows
  private RowNode head;
  private RowNode tail;

  /// <summary>
  /// Nodes are always new, so changing the clone's links never affects this list.
  /// </summary>
  public Object Clone() {
    var b = new RowList();
    if (count>0) {
      for ( RowNode x = head; x!=null; x=x.Next ) {
        TableRow t1 = (TableRow) x.Row.Clone();
        b.AddLast( t1 );
      }
    }
    return b;
  }

    public TableRow GetRow( int index ) {
    // Indexes of count or more throw; otherwise the walk from the head takes index steps.
    if ( count<=index ) {
      throw new TORBERAException( "rowcollection index out of range, requested index "+index+" size is "+count);
    }

    RowNode x = head;
    for ( int i=0; i<index; i++) {
      x = x.Next;
    }
    return x.Row;
  }

    public TableRow GetLastRow() {
    if ( count==0 )
      return null;
    return tail.Row;
  }

    public RowNode GetHeadNode() {
    return head;
  }

    public RowNode GetTailNode() {
    return tail;
  }

    public TableRow GetFirstRow() {
    if ( count==0 )
      return null;
    return head.Row;
  }


    public bool IsEmpty() {
    return ( count==0 );
  }

    public int GetRowCount() {
    return count;
  }

    public TableRow RemoveFirst() {
    if ( head==null ) {
      throw new Exception("RemoveFirst called on empty list");
    }
    TableRow res = null;
    // One node is both head and tail, so both are cleared together.
    if ( count==1 ) {
      res = head.Row;
      head = tail = null;
      count=0;
    } else {
      res = head.Row;
      head = head.Next;
      head.Previous = null;
      count--;
    }
    modificationCount++;
    return res;
  }

    public TableRow RemoveLast() {
    if ( head==null ) {
      throw new Exception("RemoveLast called on empty list");
    }
    TableRow res = null;
    if ( count==1 ) {
      res = head.Row;
      head = tail = null;
      count=0;
    } else {
      res = tail.Row;
      // second last is now last
      tail = tail.Previous;
      tail.Next = null;
      count--;
    }
    modificationCount++;
    return res;
  }

    public void RemoveAt( int index ) {

    if ( head==null ) {
      return;
    }

    // Index 0 and the last index reuse the end-removal methods, and other indexes are unlinked in
    // place. An index past the end walks off the tail, finds nothing and leaves the rows
    // unchanged; for example, count 3 and index 5 stops at the null after the third node.
    if ( index == 0 ) {
      RemoveFirst();
    } else if ( index+1 == count ) {
      RemoveLast();
    } else {
      RowNode b = head;
      if ( b!=null) {
        bool found = true;
        for ( int i=0; i<index; i++) {
          b = b.Next;
          if ( b==null ) {
            found = false;
            break;
          }
        }
        if ( found && b!=null) {
          if ( b.Next == null ) {
            // remove last
            RowNode previous = b.Previous;
            previous.Next = null;
            // set new last
            tail = previous;
          } else {
            // in the middle
            RowNode previous = b.Previous;
            previous.Next = b.Next;
            b.Next.Previous = previous;
          }
          count--;;
        }
      }
    }
    modificationCount++;
  }

    public void Remove( TableRow a) {
    if (a == null) return;

    if ( count == 0 ) {
      return;
    } else if ( count ==1 ) {
      // With a single row, it is removed only if it is the very row held by head.
      if ( ReferenceEquals( head.Row, a ) ) RemoveFirst();
    } else {
      RowNode x = head;
      while ( x!=null ) {
        if ( ReferenceEquals( x.Row, a ) ) {
          // Neighbours are relinked before head or tail move onto the removed node's neighbour;
          // only the first matching node is removed.
          if (x.Previous!=null) x.Previous.Next = x.Next;
          if ( ReferenceEquals( tail,x ) ) {tail = x.Previous;}
          if ( x.Next!=null ) x.Next.Previous = x.Previous;
          if ( ReferenceEquals( head, x ) ) {head = x.Next;}
          count--;
          return;
        }

        x = x.Next;
      }
    }
  }

    /// <summary>
    /// Returns the new count, for example 3 after adding to a two-row list.
    /// </summary>
    public int AddLast( TableRow a ) {
    RowNode x = new RowNode();
    x.Row = a;
    if ( head == null ) {
      head = tail = x;
      count = 1;
    } else {
      tail.Next = x;
      x.Previous = tail;
      tail = x;
      count++;
    }
    modificationCount++;
    return count;
  }

    public int AddFirst( TableRow a ) {
    RowNode x = new RowNode();
    x.Row = a;
    if ( head == null ) {
      head = tail = x;
      count = 1;
    } else {
      head.Previous = x;
      x.Next = head;
      head = x;
      count++;
    }
    modificationCount++;
    return count;
  }


    public System.Collections.IList ToArrayList() {
    var x = new System.Collections.ArrayList( GetRowCount() );
    for ( RowNode y = head; y!=null; y=y.Next ) {
      x.Add( y.Row );
    }
    return x;
  }

    public ObjectList ToList() {
    var x = new ObjectList( GetRowCount() );
    for ( RowNode y = head; y!=null; y=y.Next ) {
      x.Add( y.Row );
    }
    return x;
  }

  public void accept(  AreaVisitor visitor ) {
    for ( RowNode x = head; x!=null; x=x.Next )
      if (x.Row!=null) x.Row.accept(visitor);
  }

    /// <summary>
    /// Returns up to b rows just before a, in list order. index ends as a's position, so size =
    /// min(index, b). For example, a at index 4 with b = 2 walks back twice, filling slot 1 with
    /// row 3 and slot 0 with row 2. A missing row or a first row gives an empty array.
    /// </summary>
    public TableRow[] GetPrecedingRows(TableRow a, int b) {
        RowNode x = head;
        RowNode y = null;
        int index = 0;
        while (x != null) {
            if (x.Row != null) {
                if (ReferenceEquals(x.Row, a)) {
                    y = x;
                    break;
                }
            }
            x = x.Next;
            index++;
        }
        if (y == null) {
            return new TableRow[] {};
        }

        int size = Math.Min(index, b);
        var res = new TableRow[size];

        for (int i=0; i<size; i++) {
            if ( x == null ) {
                break;
            }
            x = x.Previous;
            if ( x == null ) {
                break;
            }

            res[size-1-i] = x.Row;
        }
        return res;
    }
}
