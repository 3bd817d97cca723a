using UnityEngine;

/// <summary>
/// Steps the material's main texture through cells of a sprite sheet. Only one mode runs per frame,
/// in the order animate, single loop, single.
/// </summary>
public class AnimateTexture : MonoBehaviour
{
	public int rowNumber;
	public int colNumber;
		
	public int colCount = 2;
	public int rowCount = 3;
	public int totalCells = 6;
	public int fps = 6;	
    private Vector2 offset;

    public bool animate;

    public bool animateSingle;
    public bool animateSingleLoop;

    public bool animationBlock;

    float startTime;

    void Start()
    {
        startTime = Time.time;
    }
	
	void Update()
	{
        // Setting animationBlock freezes the texture on the last offset written.
        if (!animationBlock)
        {
            if (animate)
                SetSpriteAnimation(colCount, rowCount, rowNumber, colNumber, totalCells, fps);
            else if (animateSingleLoop)
                SetSingleLoopAnimation(colCount, rowCount, rowNumber, colNumber, totalCells, fps);
            else if (animateSingle)
                SetSingleAnimation(colCount, rowCount, rowNumber, colNumber, totalCells, fps);
        }
	}
	
	/// <summary>
	/// Loops forever, taking the cell from time since load. With fps 6 at 1.25 s, index 7 % 6 cells
	/// gives 1, so uIndex 1 and vIndex 0 when colCount is 2.
	/// </summary>
	void SetSpriteAnimation(int colCount, int rowCount, int rowNumber, int colNumber, int totalCells, int fps)
	{		
		// Calculate index
		int index = (int)(Time.time * fps);
		// Repeat when exhausting all cells
		index = index % totalCells;
		
		// Size of every cell
		float sizeX = 1.0f / colCount;
		// colCount or rowCount of zero gives an infinite cell size. totalCells of zero throws on
		// the modulo.
		float sizeY = 1.0f / rowCount;
		var size = new Vector2(sizeX, sizeY);
		
		// split into horizontal and vertical index
		var uIndex = index % colCount;
		// vIndex counts rows from the top. rowNumber and colNumber shift the starting cell.
		var vIndex = index / colCount;

		// build offset
		// v coordinate is the bottom of the image in opengl so we need to invert.
		float offsetX = (uIndex + colNumber) * size.x;
		// With rowCount 3 the cell height is 0.333, so row 0 gets offsetY 0.667, the top band of
		// the sheet.
		float offsetY = (1.0f - size.y) - (vIndex + rowNumber) * size.y;
		var offset = new Vector2(offsetX, offsetY);
		
		renderer.material.SetTextureOffset ("_MainTex", offset);
		renderer.material.SetTextureScale ("_MainTex", size);
    }

    void SetSingleAnimation(int colCount, int rowCount, int rowNumber, int colNumber, int totalCells, int fps)
    {
        // Calculate index
        int index = (int)((Time.time - startTime) * fps);

        // Counts from startTime set in Start. The flag clears on the first frame whose index
        // reaches totalCells - 1.
        if (index >= totalCells - 1)
            animateSingle = false;

        // Repeat when exhausting all cells
        index = index % totalCells;

        // Size of every cell
        float sizeX = 1.0f / colCount;
        float sizeY = 1.0f / rowCount;
        var size = new Vector2(sizeX, sizeY);

        // split into horizontal and vertical index
        var uIndex = index % colCount;
        var vIndex = index / colCount;

        // build offset
        // v coordinate is the bottom of the image in opengl so we need to invert.
        float offsetX = (uIndex + colNumber) * size.x;
        float offsetY = (1.0f - size.y) - (vIndex + rowNumber) * size.y;
        var offset = new Vector2(offsetX, offsetY);

        renderer.material.SetTextureOffset("_MainTex", offset);
        renderer.material.SetTextureScale("_MainTex", size);
    }

    void SetSingleLoopAnimation(int colCount, int rowCount, int rowNumber, int colNumber, int totalCells, int fps)
    {
        // Calculate index
        int index = (int)((Time.time - startTime) * fps);

        // Counts from startTime set in Start. It clears on the first frame whose index reaches
        // totalCells, a whole loop after Start.
        if (index >= totalCells)
            animateSingleLoop = false;

        // Repeat when exhausting all cells
        index = index % totalCells;

        // Size of every cell
        float sizeX = 1.0f / colCount;
        float sizeY = 1.0f / rowCount;
        var size = new Vector2(sizeX, sizeY);

        // split into horizontal and vertical index
        var uIndex = index % colCount;
        var vIndex = index / colCount;

        // build offset
        // v coordinate is the bottom of the image in opengl so we need to invert.
        float offsetX = (uIndex + colNumber) * size.x;
        float offsetY = (1.0f - size.y) - (vIndex + rowNumber) * size.y;
        var offset = new Vector2(offsetX, offsetY);

        renderer.material.SetTextureOffset("_MainTex", offset);
        renderer.material.SetTextureScale("_MainTex", size);
    }
}
