/*
 * Loads a TextAsset by Resources path and stores each line split at every comma, replacing the
 * previous csvDatas on each read.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;

// Resources内のCSVファイルを読み込む（1行ごとにカンマで区切る）
public class CSVReader {

	public List<string[]>	csvDatas = new List<string[]>();	// 読み込んだデータ（読むたびに入れ替わる）

	public	void	CSVRead(string path) {
		TextAsset		csvFile = Resources.Load(path) as TextAsset;
		StringReader	reader = new StringReader(csvFile.text);
		csvDatas = new List<string[]>();
		while(reader.Peek() != -1) {
			csvDatas.Add(reader.ReadLine().Split(','));
		}
	}
}
