/*
 * Keeps a shuffled box of prize ids and draws them without replacement. For each of eight slots,
 * InitBox adds indexToID[i] GACHA_COUNT[i] times, skipping ids of -1, then shuffles the box.
 * GetInBox takes the front entry and refills the box whenever it becomes empty. Save and Load keep
 * the remaining entries in PlayerPrefs, under keys prefixed with the object's name.
 */
using UnityEngine;
using System.Collections.Generic;

public class BoxGacha : MonoBehaviour
{
	private const int BOX_GACHA_MAX = 8; //ガチャBOXの最大数
	public int[] GACHA_COUNT = new int[ BOX_GACHA_MAX ];
	public List<int> box = new List<int>();
	public int[] indexToID = new int[ BOX_GACHA_MAX ];

	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	public void InitBox()
	{
		for( int i = 0; i < BOX_GACHA_MAX; i++ )
		{
			for( int j = 0; j < GACHA_COUNT[i]; j++ )
			{
				if( indexToID[i] != -1 )
				{
					box.Add( indexToID[i] ); 
				}
			}	
		}
		//Box情報をシャッフルしておく
		for (int i = 0; i < box.Count; i++)
		{
			// This is a Fisher–Yates shuffle: each position swaps with a random position at or
			// after it, since Random.Range's upper bound is exclusive.
			int temp = box[i];
			int randomIndex = Random.Range(i, box.Count);
			box[i] = box[randomIndex];
			box[randomIndex] = temp;
		}
	}

	public int GetInBox( )
	{
		if (box.Count == 0) 
		{
			InitBox( );
		}
		Debug.Log("Gacha");
		int returnValue = box[0];
		box.RemoveAt(0);
		if (box.Count == 0 ) 
		{
			InitBox( );
		}
		return returnValue;
	}

	public bool IsEmpty()
	{
		if (box.Count == 0) 
		{
			InitBox( );
		}
		return false;
	}
	public void Save()
	{
		//BOX情報を保存
		PlayerPrefs.SetInt(gameObject.name + "Count", box.Count );
		for( int i = 0; i < box.Count; i++ )
		{
			PlayerPrefs.SetInt(gameObject.name + "inBox" + i, box[i] );
		}
	}

	public void Load()
	{
		if( !PlayerPrefs.HasKey(gameObject.name + "Count") )
		{
			InitBox();
			return;
		}

		box.Clear();
		int readCount = PlayerPrefs.GetInt(gameObject.name + "Count", box.Count );
		for( int i = 0; i < readCount; i++ )
		{
			box.Add( PlayerPrefs.GetInt(gameObject.name + "inBox" + i) );
		}
	}
}
