/*
 * Plays a sprite-sheet animation on the renderer's main texture at a fixed frame rate. Start
 * scales the texture to one tile of a 3×3 grid, and Update steps the texture offset one tile at a
 * time.
 */
using UnityEngine;

public class AnimatedTextureUV : MonoBehaviour
{
    private Vector2 _size;
    private float iX; 
    int uvAnimationTileX = 3; 
    int uvAnimationTileY = 3;
    int framesPerSecond = 12;
    float iY = 1.0f;
    private int _lastIndex = -1;
    private void Start()
    {
        _size = new Vector2(1.0f / uvAnimationTileX, 1.0f / uvAnimationTileY);
        GetComponent<Renderer>().material.SetTextureScale("_MainTex", _size);

    }

    // Update is called once per frame
    void Update()
    {
        var index = (int)(Time.timeSinceLevelLoad * framesPerSecond) % (uvAnimationTileX * uvAnimationTileY);
        // The time-based index only decides when to advance. The tile shown comes from iX and iY,
        // so skipped frames still move just one tile.
        if (index != _lastIndex)
        { 
            // iY counts rows from 1 at the top, so iY=1 gives a y offset of 1 − 1/3 = 2/3, which
            // is the top row.
            Vector2 offset = new Vector2(iX * _size.x, 1.0f - _size.y * (iY)); 
            iX++;
            if (iX / uvAnimationTileX == 1.0f)
            {
                if (uvAnimationTileY != 1) iY++;
                iX = 0;
                if (iY / uvAnimationTileY > 1.0f) iY = 1;
            }
            GetComponent<Renderer>().material.SetTextureOffset("_MainTex", offset);
            _lastIndex = index;
        }
    }
}
