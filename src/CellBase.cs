using UnityEngine;

/// <summary>
/// Holds a grid as a flat char array in row-major order.
/// </summary>
public class CellBase : MonoBehaviour {

	/// <summary>
	/// セル情報を入れる配列
	/// </summary>
	public char[] Cells;

	/// <summary>
	/// 配列の横サイズ
	/// </summary>
	/// <value>The size of the x.</value>
	public int CellXSize { get; protected set; }

	/// <summary>
	/// 配列の立サイズ
	/// </summary>
	/// <value>The size of the y.</value>
	public int CellYSize { get; protected set; }

	/// <summary>
	/// セルのサイズでセル情報を入れる配列を作る
	/// </summary>
	/// <param name="_xSize">X size.</param>
	/// <param name="_ySize">Y size.</param>
	public void CreateCells (int _xSize, int _ySize)
	{
		CellXSize = _xSize;
		CellYSize = _ySize;
		// Index of cell (x, y) is x + y * CellXSize; a 3x2 grid gives cell (2, 1) index 5.
		Cells = new char[CellXSize * CellYSize];
	}

	/// <summary>
	/// セル情報を配列に入れる
	/// </summary>
	/// <param name="_cells">Cells.</param>
	public void Init (char[] _cells)
	{
		// CreateCells must run first; _cells needs at least CellXSize * CellYSize entries.
		for(int i = 0, m = CellXSize * CellYSize; i < m; i++) {
			Cells [i] = _cells [i];
		}
	}

	/// <summary>
	/// 配列内の情報を引き出す
	/// </summary>
	/// <param name="_x">The x coordinate.</param>
	/// <param name="_y">The y coordinate.</param>
	public char Get (int _x, int _y)
	{
		// サイズ縛り
		if (_x < 0 || _x >= CellXSize) {
			// Out-of-range reads return a space instead of throwing.
			return ' ';
		}

		if (_y < 0 || _y >= CellYSize) {
			return ' ';
		}

		return Cells [_x + _y * CellXSize];
	}

	/// <summary>
	/// 配列内の情報を変更する
	/// </summary>
	/// <param name="_x">The x coordinate.</param>
	/// <param name="_y">The y coordinate.</param>
	/// <param name="_value">Value.</param>
	public void Set (int _x, int _y, char _value)
	{
		// サイズ縛り
		if (_x < 0 || _x >= CellXSize) {
			// Out-of-range writes are silently ignored.
			return;
		}

		if (_y < 0 || _y >= CellYSize) {
			return;
		}

		Cells [_x + _y * CellXSize] = _value;
	}

	/// <summary>
	/// 配列内の情報を変更する
	/// </summary>
	/// <param name="_cellNum">セルナンバー</param>
	/// <param name="_value">Value.</param>
	public void Set (int _cellNum, char _value)
	{
		// No bounds check here, unlike Set(x, y, value).
		Cells [_cellNum] = _value;
	}

	/// <summary>
	/// 2つのセルの情報を交換する
	/// </summary>
	/// <param name="_x1">X1.</param>
	/// <param name="_y1">Y1.</param>
	/// <param name="_x2">X2.</param>
	/// <param name="_y2">Y2.</param>
	public void Swap (int _x1, int _y1, int _x2, int _y2)
	{
		// Both values are read before writing, so swapping a cell with itself is harmless.
		char c = Get (_x1, _y1);
		char temp = Get(_x2, _y2);
		Set (_x1, _y1, temp);
		Set (_x2, _y2, c);
	}
}
