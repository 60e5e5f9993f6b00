/*
 * Fills the tilemap once at startup with four horizontal bands, each randomly mixing its own tile
 * with the next band's tile.
 */
using UnityEngine;
using UnityEngine.Tilemaps;
using System;

public class MapMaker : MonoBehaviour
{
    private GameObject tile;
    private GameObject tilePrefab;
    public Tilemap tileMap;
    public Tile[] tiles = new Tile[4];
    // Start is called before the first frame update
    void Start()
    {
        // Band i covers rows 7i to 7i+6 across columns -28 to 27, each cell placed at world (4j,
        // 4h). Example: band 1 spans y 28 to 52 and mixes tiles[1] and tiles[2], while band 3 uses
        // only tiles[3].
        for(int i = 0; i < 4; i++)
        {
            for(int j = -28; j < 28; j++)
            {
                for(int h = 7 * i; h < 7 + 7 * i; h++)
                {
                    if(i != 3)
                    {
                        if(FlipCoin() == true) tileMap.SetTile(tileMap.WorldToCell(new Vector3(j * 4, h * 4, 0)), tiles[i + 1]);
                        else tileMap.SetTile(tileMap.WorldToCell(new Vector3(j * 4, h * 4, 0)), tiles[i]);
                    }
                    else tileMap.SetTile(tileMap.WorldToCell(new Vector3(j * 4, h * 4, 0)), tiles[i]);
                }
            }
        }
    }

    private bool FlipCoin()
    {
        float flipped = UnityEngine.Random.Range(0f, 1f);

        // Draws of 0.5 or more return true, picking the next band's tile.
        if(flipped < 0.5)
        {
            return false;
        }
        else
        {
            return true;
        }
    }

    // Update is called once per frame
    void LateUpdate()
    {
        
    }
}
