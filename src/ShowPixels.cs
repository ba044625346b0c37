/*
 * Reveals or erases a sprite block by block by working on a copy of its texture. OnEnable swaps
 * the renderer's sprite for an ARGB32 copy that is either fully transparent or a full duplicate.
 * The fill and erase methods then copy rows back from the original texture, forcing alpha to zero
 * when erasing. jump is the block height, and filledRows tracks how far the one-step methods have
 * got. Pixel and PixelrReverse run the whole sweep as coroutines, one block per frame.
 */
using UnityEngine;
using System.Collections;

public class ShowPixels : MonoBehaviour {
	
	private Sprite originalSprite;
	private Texture2D originalSpriteTexture;
	private Texture2D originalTextureDummy;
	private Texture2D maskedTexture;
	private Color[] colorPixel;
	public bool WantToEmpty;
	private float jump;
	public int constIncrement = 5;
	private float filledRows;
	
	
	void Awake()
	{
	}
	
	void OnEnable()
	{
		// WantToEmpty starts from a full copy with filledRows at the top for erasing. Otherwise it
		// starts from a transparent copy.
		if(!WantToEmpty)
		{
			CreateDummySprite();
		}
		else
		{
			CreateDummySpriteWithSprite();
			filledRows = maskedTexture.height;
		}		
		
		// Integer division happens before the float store: a 512-row texture with constIncrement 5
		// gives jump 102, so a sweep takes six blocks, the last one only 2 rows.
		jump = maskedTexture.height/constIncrement;	
	}
	
	public void CreateDummySprite()
	{
		// The working copy already shown is not taken as the original again.
		if(GetComponent<SpriteRenderer>().sprite.texture != originalTextureDummy)
			originalSprite = GetComponent<SpriteRenderer>().sprite;
		originalSpriteTexture = originalSprite.texture;
		
		
		int width = originalSpriteTexture.width;
		int height = originalSpriteTexture.height;		
		originalTextureDummy = new Texture2D(width,height, TextureFormat.ARGB32, false);
		
		// RGB is kept and only alpha is zeroed, so the copy starts invisible at the original size.
		Color[] colors = originalSprite.texture.GetPixels ( 0 ,  0 , width, height );
		
		for(int j = 0;  j< colors.Length; j ++)
		{			 
			colors[j].a = 0f;			
		}
		
		originalTextureDummy.SetPixels(colors);        
		originalTextureDummy.Apply();
		
		// The new sprite keeps the original rect, a centred pivot and 100 pixels per unit;
		// maskedTexture then refers to this copy, which every method writes to.
		GetComponent<SpriteRenderer>().sprite = Sprite.Create(originalTextureDummy, originalSprite.rect, new Vector2(0.5f, 0.5f), 100.0f);
		
		maskedTexture = GetComponent<SpriteRenderer>().sprite.texture;
	}
	
	public void CreateDummySpriteWithSprite()
	{
		originalSprite = GetComponent<SpriteRenderer>().sprite;
		originalSpriteTexture = originalSprite.texture;		
		
		int width = originalSpriteTexture.width;
		int height = originalSpriteTexture.height;		
		originalTextureDummy = new Texture2D(width,height, TextureFormat.ARGB32, false);
		
		Color[] colors = originalSprite.texture.GetPixels ( 0 ,  0 , width, height );			
		
		originalTextureDummy.SetPixels(colors);        
		originalTextureDummy.Apply();
		
		GetComponent<SpriteRenderer>().sprite = Sprite.Create(originalTextureDummy, originalSprite.rect, new Vector2(0.5f, 0.5f), 100.0f);
		
		maskedTexture = GetComponent<SpriteRenderer>().sprite.texture;
	}
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public void LoadDumySpriteAndFiiling()
	{
		CreateDummySprite();
		Debug.Log("notComing");
		StartFiling();
	}
	
	public void StartFiling()
	{
		StartCoroutine(Pixel());
	}
	
	
	public IEnumerator Pixel()
	{
		float i = 0 ;
		while(i < maskedTexture.height)
		{
			Debug.Log(jump);
			// the last block may be shorter than the jump
			int blockHeight = (int)Mathf.Min(jump, maskedTexture.height - i);
			colorPixel = originalSpriteTexture.GetPixels(0, (int)i, maskedTexture.width, blockHeight);
			maskedTexture.SetPixels(0, (int)i, maskedTexture.width, blockHeight, colorPixel  );
			maskedTexture.Apply();
			yield return null;
			i += jump ;
		}
		StopCoroutine(Pixel());
	}
	
	
	public IEnumerator PixelrReverse()
	{
		float i = maskedTexture.height;
		while(i > 0 )
		{
			int j = (int)i - 1;
			// Each frame clears up to jump rows going downward from i - 1, stopping at row 0.
			while(j >= i - jump && j >= 0)
			{
				colorPixel = originalSpriteTexture.GetPixels(0, j, maskedTexture.width, 1);
				for(int z = 0; z < colorPixel.Length; z++)
				{
					colorPixel[z].a = 0f;
				}				
				maskedTexture.SetPixels(0, j, maskedTexture.width, 1, colorPixel  );
				j--;
			}
			maskedTexture.Apply();
			yield return null;
			i -= jump ;
		}
	}
	
	public void PixelbyPixel()
	{
		// filledRows counts the rows from the bottom already filled; each call fills the next jump
		// rows, skipping any above the top, and does nothing once filledRows exceeds the height.
		if(filledRows <= maskedTexture.height)
		{
			for(int j = (int)filledRows; j < (jump + filledRows); j ++)
			{
				if(j < maskedTexture.height)
				{
					colorPixel = originalSpriteTexture.GetPixels(0, j, maskedTexture.width, 1);
					maskedTexture.SetPixels(0, j, maskedTexture.width, 1, colorPixel  );
				}				
			}
			
			maskedTexture.Apply();
			filledRows += jump;
		}					
	}
	
	public void PixelbyPixelReverse()
	{
		// Erasing stops once filledRows is 5 or less.
		if(filledRows > 5)
		{
			// Clears the jump rows just below filledRows; with jump 102 and filledRows 512 that is
			// rows 511 down to 410.
			for(float j = filledRows - 1; j >= (filledRows - jump); j --)
			{
				colorPixel = originalSpriteTexture.GetPixels(0, (int)j, maskedTexture.width, 1);
				for(int k = 0; k < colorPixel.Length; k++)
				{
					colorPixel[k].a = 0f;
				}					
				maskedTexture.SetPixels(0, (int)j, maskedTexture.width, 1, colorPixel  );
			}
			maskedTexture.Apply();
			filledRows -= jump;
		}						
	}
}
