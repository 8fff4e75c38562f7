using UnityEngine;
using System.Collections.Generic;
using System;

///<summary>
///重み付きランダム取得
///</summary>
public class RandomEntry : MonoBehaviour {
	///<summary>
	///エントリ情報
	///</summary>
	[Serializable]
	public class EntryInfo{
		public int	id;		///< エントリID
		public int	weight;	///< 重み
	}

	public List<RandomEntry.EntryInfo>	entryList = new List<RandomEntry.EntryInfo>();	///< エントリ一覧

	void Start () {
	}
	
	void Update () {
	}

	///<summary>
	///初期化処理
	///</summary>
	public void Init(){
		entryList.Clear();
	}

	///<summary>
	///エントリ追加
	///</summary>
	///<param name="id">エントリにつける番号(0～)</param>
	///<param name="weight">重み</param>
	public void Add(int id, int weight){
		EntryInfo info = new EntryInfo();
		info.id = id;
		info.weight = weight;
		entryList.Add(info);
	}

	///<summary>
	///ランダムにエントリを抽出する
	///</summary>
	///<returns>割り当てられたエントリ番号</returns>
	public int Get(){
		if(entryList.Count == 0){
			return -1;
		}
		
		int totalWeight = 0;
		
		for(int i = 0; i < entryList.Count; i++){
			totalWeight += entryList[i].weight;
		}
		
		// Range with int bounds excludes the upper bound, so randValue runs from 0 to
		// totalWeight-1. For weights A=1 and B=3 the total is 4; a 0 returns A and 1 to 3 return
		// B. If every weight is 0, randValue is 0, no entry passes the check, and control reaches
		// the break and -1 below.
		int randValue = UnityEngine.Random.Range(0,totalWeight);
		
		int nowWeight = 0;
		// Walks the running sum of weights and returns the first entry whose sum exceeds
		// randValue, so list order decides which range each id owns.
		for(int i = 0; i < entryList.Count; i++){
			nowWeight += entryList[i].weight;
			if(randValue < nowWeight){
				return entryList[i].id;
			}
		}
		
		Debug.DebugBreak();
		return -1;
	}

	///<summary>
	///エントリが空かどうか判定する
	///</summary>
	///<returns>true=空, false=空でない</returns>
	public bool isEmpty(){
		if(entryList.Count == 0){
			return true;
		}
		else{
			return false;
		}
	}

	///<summary>
	///エントリされている数を取得する
	///</summary>
	///<returns>エントリ数</returns>
	public int Count(){
		return entryList.Count;
	}

	///<summary>
	///指定されたエントリが存在するかどうか調べる
	///</summary>
	///<param name="ID">エントリ番号</param>
	public bool isExist(int ID){
		for(int i = 0; i < entryList.Count; i++){
			if(entryList[i].id == ID){
				return true;
			}
		}
		
		return false;
	}

	///<summary>
	///指定されたエントリを削除する
	///</summary>
	///<param name="ID">エントリ番号</param>
	///<remarks>エントリ番号とListのインデックスは一致しないので注意</remarks>
	public void Delete(int ID){
		// Removes only the first entry with this id; further duplicates stay in the list.
		for(int i = 0; i < entryList.Count; i++){
			if(entryList[i].id == ID){
				entryList.RemoveAt(i);
				break;
			}
		}
	}
}
