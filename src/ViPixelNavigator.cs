using System.Collections.Generic;

/// <summary>
/// A grid of walkable/blocked cells for a map. Dynamic blocks are set and cleared cell by cell;
/// BlockEnd closes a batch of changes. The grid is empty (SizeX = SizeY = 0) until a map sets it.
/// </summary>
public class ViPixelNavigator
{
	private int _sizeX;
	private int _sizeY;
	private bool[] _blocks = new bool[0];
	private Dictionary<int, int> _dynamicBlocks = new Dictionary<int, int>();

	/// <summary>maxStep bounds a path search; the client only asks about cells.</summary>
	public ViPixelNavigator(int maxStep)
	{
	}

	public int SizeX { get { return _sizeX; } }
	public int SizeY { get { return _sizeY; } }

	public void SetSize(int sizeX, int sizeY)
	{
		_sizeX = sizeX;
		_sizeY = sizeY;
		_blocks = new bool[sizeX * sizeY];
		_dynamicBlocks.Clear();
	}

	public bool IsBlock(int x, int y)
	{
		if (x < 0 || y < 0 || x >= _sizeX || y >= _sizeY)
			return true;
		int index = y * _sizeX + x;
		return _blocks[index] || _dynamicBlocks.ContainsKey(index);
	}

	public void SetBlock(int x, int y)
	{
		if (x < 0 || y < 0 || x >= _sizeX || y >= _sizeY)
			return;
		int index = y * _sizeX + x;
		int count;
		_dynamicBlocks.TryGetValue(index, out count);
		_dynamicBlocks[index] = count + 1;
	}

	public void DelBlock(int x, int y)
	{
		int index = y * _sizeX + x;
		int count;
		if (!_dynamicBlocks.TryGetValue(index, out count))
			return;
		if (count <= 1)
			_dynamicBlocks.Remove(index);
		else
			_dynamicBlocks[index] = count - 1;
	}

	public void BlockEnd()
	{
	}
}
