using System.Collections.Generic;

namespace BBCeditor
{
	/// <summary>
	/// Keeps whole text snapshots; each list holds at most limit entries, dropping the oldest
	/// first.
	/// </summary>
	public class UndoRedoClass
	{
		private readonly List<string> _undolist;
		private List<string> _redolist;
		private bool _isundo;
		private bool _isredo;
		private string _tmptext;
		private readonly int _limit;

		public UndoRedoClass(int limit)
		{
			_undolist = new List<string>();
			_redolist = new List<string>();
			_limit = limit;
			_tmptext = "";
		}

		public bool IsUndo
		{
			get { return _isundo; }
			set { _isundo = value; }
		}

		public bool IsRedo
		{
			get { return _isredo; }
			set { _isredo = value; }
		}

		/// <summary>
		/// Any new snapshot clears redo history.
		/// </summary>
		public void AddUndo(string action)
		{
			if (_undolist != null)
			{
				_redolist = new List<string>();
				// A snapshot equal to the last one is skipped.
				if (_undolist.Count > 0)
				{
					if (!action.Equals(_undolist[_undolist.Count - 1]))
					{
						_undolist.Add(action);
					}
				}
				else
				{
					_undolist.Add(action);
				}

				// Adds one at most, so removing one entry keeps Count within limit.
				if (_undolist.Count > _limit)
				{
					_undolist.RemoveAt(0);
				}
			}
		}

		public void Undo()
		{
			// The last snapshot is the current text: it moves to redo, and GetText returns the one
			// before it; the first snapshot stays as the base.
			if (_undolist.Count >= 2)
			{
				_redolist.Add(_undolist[_undolist.Count - 1]);
				_undolist.RemoveAt(_undolist.Count - 1);

				if (_redolist.Count > _limit)
				{
					_redolist.RemoveAt(0);
				}
			}
			if (_undolist.Count >= 1)
			{
				_tmptext = _undolist[_undolist.Count - 1];
			}
		}

		public void Redo()
		{
			if (_redolist.Count >= 1)
			{
				_tmptext = _redolist[_redolist.Count - 1];
				_undolist.Add(_redolist[_redolist.Count - 1]);
				_redolist.RemoveAt(_redolist.Count - 1);

				if (_undolist.Count > _limit)
				{
					_undolist.RemoveAt(0);
				}
			}
			else if (_undolist.Count >= 1)
			{
				// Nothing to redo: GetText stays the current text.
				_tmptext = _undolist[_undolist.Count - 1];
			}
		}

		public string GetText()
		{
			return _tmptext;
		}

		public int GetUndoSize()
		{
			return _undolist.Count;
		}

		public int GetRedoSize()
		{
			return _redolist.Count;
		}
	}
}
