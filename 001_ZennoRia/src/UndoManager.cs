/*
 * Keeps a linear history of up to 10 captioned XML snapshots. _intUndoPos counts the snapshots up
 * to and including the current state, so the current state is at index _intUndoPos - 1. Undo and
 * Redo move that position by Steps and return the XML to restore. They also set Undoing, so the
 * next Snapshot call is skipped once and the restore itself goes unrecorded.
 */
using System;
using System.Collections.Generic;

namespace ZennoRia
{
  public class UndoManager
  {
    private int _intUndoPos;
    public bool Undoing;
    private int _intMaxUndos=10;

    

    #region "Properties"

    public int UndoCount { get { return _intUndoPos; } }
    /// <summary>
    /// With 5 snapshots at position 3 this gives 3: the current state plus two redo steps.
    /// </summary>
    public int RedoCount { get { return stackUndo.Count - (_intUndoPos - 1); } }
    #endregion
    private readonly List<UndoItem> stackUndo = new List<UndoItem>();

    public string UndoItem(int Index)
    {
      return stackUndo[_intUndoPos - Index].Caption;
    }
    public string RedoItem(int Index)
    {
      return stackUndo[_intUndoPos - 1 + Index].Caption;
    }

    /// <summary>
    /// Gets the description of the next undo operation
    /// </summary>
    public string UndoCaption
    {
      get
      {
        if (_intUndoPos > 0)
        {
          return stackUndo[_intUndoPos - 1].Caption;
        }
        else
        {
          return "";
        }
      }
    }

    public string RedoCaption
    {
      get
      {
        // RedoCount counts the current state too, so a redo exists only above one.
        if (RedoCount > 1)
        {
          return stackUndo[_intUndoPos].Caption;
        }
        else
        {
          return "";
        }
      }
    }

    public void Clear()
    {
      stackUndo.Clear();
      _intUndoPos = 0;
    }
    
    public void Snapshot(string Caption, string Xml)
    {
      if (Undoing)
      {
        Undoing = false;
        return;
      }

      // A new snapshot taken after undoing discards every state above the current one.
      while (stackUndo.Count > _intUndoPos)
      {
        stackUndo.RemoveAt(stackUndo.Count - 1);
      }

      //Add Item
      UndoItem u = new UndoItem(Caption, Xml);
      stackUndo.Add(u);

      //Check if reached max and remove first item
      if (stackUndo.Count > _intMaxUndos)
      {
        // Adding an 11th item drops the oldest, keeping 10, and the position then equals the
        // count.
        stackUndo.RemoveAt(0);
      }
      _intUndoPos = stackUndo.Count;
    }

    public string Undo(int Steps)
    {
      Undoing = true;
      _intUndoPos -= Steps;
      // Undoing to position 0 or below returns an empty string.
      if (_intUndoPos > 0)
      {
        UndoItem u = stackUndo[_intUndoPos - 1];
        return u.XMLState;
      }
      else
      {
        return "";
      }
    }
    public string Redo(int Steps)
    {
      Undoing = true;
      _intUndoPos += Steps;
      if (RedoCount > 0)
      {
        UndoItem u = stackUndo[_intUndoPos - 1];
        return u.XMLState;
      }
      else
      {
        return "";
      }
    }


  }

  class UndoItem
  {
    public string Caption;
    public string XMLState;

    public UndoItem(string Caption, string XMLState)
    {
      this.Caption = Caption;
      this.XMLState = XMLState;
    }
  }
}
