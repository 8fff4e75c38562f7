/*
 * Loads comma-separated position tables from Resources text assets into one list of name, x, y and
 * z-offset entries, and answers lookups against that list. ForceReadText clears the list and
 * reloads every file named in the fileName array in order, so entries keep file order and then
 * line order. Both GetPosition overloads find the nameIndex-th entry whose name matches, counting
 * duplicates in list order, and build a Vector3 whose z is either zero or zOffset scaled by
 * zScale. The GameObject overload moves the object and can limit the match to one file, while the
 * string overload returns the vector and counts across every loaded file.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System;

[ExecuteInEditMode]
public class PositionManager : MonoBehaviour {
	[System.Serializable]
	public struct PositionInfo {
		public string fileName;	//ファイル名
		public string name;		//名称
		public float xPos;		//X座標
		public float yPos;		//Y座標
		public float zOffset;	//Zオフセット
	}
	
	public string[] fileName = new string[fileListMax];		// 読み込むファイル名
	public List<PositionManager.PositionInfo> positionList= new List<PositionManager.PositionInfo>();		// 座標リスト
	public float zScale;
	
	private const int fileListMax = 10;		// 読み込む最大のファイルリスト数
	private bool isRead = false;						// 初期化済み

	void Awake(){
		ReadText();
	}

	void ReadText(){
	}

	void ForceReadText(){
		isRead = false;
		// Clearing first keeps a reload from appending duplicate entries, which would shift every
		// nameIndex count.
		positionList.Clear();
		foreach (string file in fileName) {
			ReadText(file);
		}
	}

	//	引数にはResourcesフォルダ以下のファイルパスを入れます。拡張子なし
	// 	StreamingAssts以下のファイルは読込めません
	// 	テキストファイルの場合末尾に改行を含む１行空行が読込まれます
	void ReadText (string fileName){
		TextAsset csvFile        // CSVファイル
			= Resources.Load(fileName, typeof(TextAsset))
			as TextAsset;

		if (csvFile == null) {
			return;
		}

		StringReader reader = new StringReader(csvFile.text);

		while (reader.Peek() > -1) {
			string line = reader.ReadLine();		// 一行ずつ読み込み
			string[] values = line.Split(','); 		// , 区切りでリストに追加

			// Strips ".png" so a row written as "btn_ok.png" matches an object named "btn_ok";
			// Replace removes every occurrence, not just a trailing one.
			if(values[0].IndexOf(".png") != -1){
				values[0] = values[0].Replace(".png", string.Empty);
			}
			
			PositionManager.PositionInfo info;
			info.fileName = fileName;
			info.name = values[0];
			// Each line must have at least four comma-separated fields that parse as floats, or
			// the indexing or float.Parse throws.
			info.xPos = float.Parse(values[1]);
			info.yPos = float.Parse(values[2]);
			info.zOffset = float.Parse(values[3]);

			positionList.Add(info);
		}

		isRead = true;
	}

	public bool GetPosition(GameObject obj, string fileName, int nameIndex = 0, bool zEnable = false) {
		if(!isRead){
			ReadText();
		}

		if(positionList.Count == 0){
			Debug.Log("ERROR : cant set position ... " + obj.name + " index ... " + nameIndex.ToString());
			return false;
		}
		
		int findCount = 0;
		string nowFileName = positionList[0].fileName;
		for(int i = 0; i < positionList.Count; i++){
			PositionManager.PositionInfo info = positionList[i];

			// 新しいファイル名になったので、カウンタをリセットする
			if( !string.IsNullOrEmpty(fileName) && nowFileName != info.fileName){
				findCount = 0;
			}
			nowFileName = info.fileName;

			if(info.name == obj.name){
				// 同じ名前の座標情報があるかどうか調べる
				if(nameIndex == findCount){
					if(string.IsNullOrEmpty(fileName) || fileName == nowFileName){
						Vector3 newPosition;
						newPosition.x = info.xPos;
						newPosition.y = info.yPos;
						if(zEnable){
							// With zOffset 2 and zScale 0.5, z becomes 1.
							newPosition.z = info.zOffset * zScale;
						}
						else{
							newPosition.z = 0.0f;
						}
						obj.transform.position = newPosition;

						return true;
					}
					else{
						findCount++;
					}
				}
				else{
					findCount++;
				}
			}
		}

		Debug.Log("ERROR : cant set position ... " + obj.name + " index ... " + nameIndex.ToString());
		return false;
	}
	
	public Vector3 GetPosition(string positionName, string fileName, int nameIndex = 0, bool zEnable = false) {
		Vector3 pos = new Vector3(0.0f, 0.0f, 0.0f);

		if(!isRead){
			ReadText();
		}

		// Matches are counted across the whole list in load order, so index 1 may come from a
		// different file than index 0.
		int findCount = 0;
		for(int i = 0; i < positionList.Count; i++){
			PositionManager.PositionInfo info = positionList[i];
			
			// 同じ名前の座標情報があるかどうか調べる
			if(info.name == positionName){
				if(nameIndex == findCount){
					pos.x = info.xPos;
					pos.y = info.yPos;
					if(zEnable){
						pos.z = info.zOffset * zScale;
					}
					else{
						pos.z = 0.0f;
					}

					return pos;
				}
				else{
					findCount++;
				}
			}
		}
		
		Debug.Log("ERROR : cant set position ... ");
		return pos;
	}
}
