/*
 * Keeps all text configuration tables in memory and serves them as tab-separated rows. The
 * constructor loads every table through GameConfigLoader, which fills both a name-to-content map
 * and a per-file id index. GetData(fileName) splits a whole table. GetData(fileName, id) uses the
 * index to read only one record's bytes.
 */
using System;
using System.Collections.Generic;
using game.model.proxy;
using PureMVC.Patterns;
using UnityEngine;
using game.log;
using game.util;
using com.config;
using System.IO;
using game.model.vo.HeroPlayer;


namespace game.model.proxy.txts
{
    public class TxtsProxy : Proxy
    {
	
	    /// <summary>
	    /// Set true at the end of the constructor, after loading has finished.
	    /// </summary>
	    public bool IsLoad = false;
		/// <summary>
		/// File name to content; a value may be a string or a UTF-8 byte array.
		/// </summary>
		private HashMap configMap = new HashMap();//text数据

        /// <summary>
        /// File name to a Dictionary from id to Index, giving each record's begin offset and end
        /// offset.
        /// </summary>
        private HashMap indexMap = new HashMap();//index数据
        /// <summary>
        /// Both parameters are ignored. The name is always TXTS_PROXY and Data is set to this proxy
        /// itself. loadGameConfig is virtual and runs here, so an override executes before any
        /// subclass constructor body.
        /// </summary>
        public TxtsProxy(String proxyName = null,object data = null) 
        {
		    this.ProxyName=global::game.model.proxy.ProxyName.TXTS_PROXY;
            configMap = (HashMap)loadGameConfig();
            setData(this);
            IsLoad = true;
        }

        public void setData(object data)
        {
            Data = data;
        }

        public object GetData()
        {
            return Data;
        }
        /// <summary>
        /// Splits on '\n' and then on '\t'. For example, "a\tb\nc" gives [["a","b"],["c"]]. A '\r'
        /// before each newline stays in the last field, and a trailing newline adds a final row
        /// with one empty field.
        /// </summary>
        public string[][] GetData(String fileName)
        {
            String str;//从内存中直接获取
            if (configMap.getValue(fileName) is String)
            {
                str = (String)configMap.getValue(fileName);
            }
            else
            {
                byte[] bytes = (byte[])configMap.getValue(fileName);
                str = System.Text.Encoding.UTF8.GetString(bytes);
            }
            String[] strTemps = str.Split('\n');
            String[][] Btemps = new String[strTemps.Length][];
            for (int i = 0; i < strTemps.Length; i++)
            {
                Btemps[i] = strTemps[i].Split('\t');
            }
            return Btemps;
        }     //fileName:装备,装备id
        /// <summary>
        /// Returns null when the file has no index, and logs an error and returns null when the id
        /// is not indexed.
        /// </summary>
        public string[] GetData(String fileName, String id)
        {
            if (indexMap.containsKey(fileName))
            {
                Dictionary<String, Index> tempIndesDct = (Dictionary<String, Index>)indexMap.getValue(fileName);
                if (!tempIndesDct.ContainsKey(id))
                {
                    Log.error("文件" + fileName + "中没有id为" + id + "的物品");
                    return null;
                }
                string[] Btemps = null;
                if (fileName.Equals("EquipGoods"))//如果文件名为装备
                {
                    // EquipGoods rows are stored in chunks of 500 named Equip_N, and this rounds
                    // up to find N. Row 500 gives chunk 1, row 501 gives chunk 2, and row 1000
                    // gives chunk 2. If that chunk is not loaded, the method returns null.
                    int row = tempIndesDct[id].row / 500 + (tempIndesDct[id].row % 500 == 0 ? 0 : 1);
                    Log.log(id + "   " + row + "");
                    if (configMap.containsKey("Equip_" + row + ""))//如果内存中有装备文件
                    {
                        byte[] bytes = (byte[])configMap.getValue("Equip_" + row + "");
                        using (MemoryStream stream = new MemoryStream(bytes))
                        {
                            // The span is end minus begin, and one byte fewer is read. For
                            // example, begin 10 and end 25 reads 14 bytes starting at offset 10,
                            // leaving out the last byte of the span.
                            int lens = tempIndesDct[id].length - tempIndesDct[id].begin;
                            Byte[] lenByte = new Byte[lens - 1];
                            stream.Seek(tempIndesDct[id].begin, SeekOrigin.Begin);
                            stream.Read(lenByte, 0, lenByte.Length);
                            String tempStr = System.Text.Encoding.UTF8.GetString(lenByte);
                            Btemps = tempStr.Split('\t');
                        }
                    }
                }
                else
                {
                    byte[] bytes = (byte[])configMap.getValue(fileName);
                    using (MemoryStream stream = new MemoryStream(bytes))
                    {
                        int lens = tempIndesDct[id].length - tempIndesDct[id].begin;
                        Byte[] lenByte = new Byte[lens - 1];
                        stream.Seek(tempIndesDct[id].begin, SeekOrigin.Begin);
                        stream.Read(lenByte, 0, lenByte.Length);
                        String tempStr = System.Text.Encoding.UTF8.GetString(lenByte);
                        Btemps = tempStr.Split('\t');
                    }
                }
                return Btemps;
            }

            return null;
        }

        /// <summary>
        /// GameConfigLoader fills indexMap through the ref parameter and returns the content map,
        /// so both maps come from the same load.
        /// </summary>
        protected virtual object loadGameConfig()
		{
			return GameConfigLoader.load(ref indexMap);
		}
    }
}
