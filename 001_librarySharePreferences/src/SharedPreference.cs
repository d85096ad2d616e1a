/*
 * Stores and reads key/value settings as small XML files under /Documents/, one file per key,
 * named key plus .xml. SharedPreference.editor loads an existing file into an Editor. The Put
 * methods change that Editor's dictionary, and Commit writes the whole dictionary back as child
 * elements of a root element. GetSharedPreferences re-reads the file on every call, and each typed
 * getter uses it, so values are always returned from disk as strings and parsed there.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.IO;
namespace library_SharePreferences
{ 
 public class SharedPreference
 {
     const string SaveFileFormatEndFix=".xml";
     const string SaveFileDir="/Documents/";
	
     /// <summary>
     /// Lazily created on the first getInstance call; the class keeps no per-instance state, so
     /// every instance behaves the same.
     /// </summary>
     static SharedPreference _instance;
     SharedPreference(){ }

     public static SharedPreference getInstance(){
         if( null == _instance)
         {
             _instance= new SharedPreference();
         }
         return _instance;
     }

     /// <summary>
     /// Returns an Editor bound to the file path even when no file exists yet, so a first Commit
     /// creates the file. Keys already on disk are loaded as strings, so unchanged entries keep
     /// their text when written back.
     /// </summary>
     public Editor editor(string key){
         Editor editor=new Editor();
         // For example, key "user" gives the path "/Documents/user.xml", and an empty key gives
         // "/Documents/.xml".
         string fileKey=key+SaveFileFormatEndFix;
         string filePath=SaveFileDir+fileKey;
         editor.FileKey = filePath;
         if (File.Exists (filePath)) {
             XmlDocument doc=new XmlDocument();
             doc.XmlResolver = null;
             FileStream fs= File.OpenRead(filePath);
             using (fs){
                 doc.Load(fs);
                 XmlNodeList xmlNodeList=doc.ChildNodes;
                 // Takes the second top-level node, which is the root element when the file starts
                 // with the XML declaration that Commit writes.
                 XmlNode root= xmlNodeList.Item(1);
                 XmlNodeList nodeList=root.ChildNodes;
                 // A root with no children leaves the Editor with the empty dictionary its
                 // constructor made.
                 if( null != nodeList && nodeList.Count >0)
                 {
                     Dictionary<string, object> configDic=new Dictionary<string, object>();
                     foreach(XmlNode childrenNode in nodeList){
                         string key1 = childrenNode.LocalName;
                         string value= childrenNode.InnerText;
                         // Dictionary.Add throws ArgumentException if two elements share a name.
                         configDic.Add(key1,value);
                     }
                     editor.configDictionary=configDic;
                 }

                 fs.Close();
             }
         }
         return editor;
     }

     /// <summary>
     /// Returns null both when the file is missing and when its root has no child elements; the
     /// getters treat both cases the same way.
     /// </summary>
     public Dictionary<string, object> GetSharedPreferences(string key){
         string fileKey=key+SaveFileFormatEndFix;
         string filePath=SaveFileDir+fileKey;
         Dictionary<string, object> configDic =null;
         if (File.Exists (filePath)) {
             XmlDocument doc=new XmlDocument();
             doc.XmlResolver = null;
             FileStream fs= File.OpenRead(filePath);
             using (fs){
                 doc.Load(fs);
                 XmlNodeList xmlNodeList=doc.ChildNodes;
                 XmlNode root= xmlNodeList.Item(1);
                 XmlNodeList nodeList=root.ChildNodes;
                 if( null != nodeList && nodeList.Count >0)
                 {
                     configDic=new Dictionary<string, object>();
                     foreach(XmlNode childrenNode in nodeList){
                         string childKey = childrenNode.LocalName;
                         string childValue= childrenNode.InnerText;
                         configDic.Add(childKey,childValue);
                     }
                 }

                 fs.Close();
             }
         } 
         return configDic;
     }

     /// <summary>
     /// fileKey defaults to "", which reads "/Documents/.xml". The file is read and parsed again on
     /// every call.
     /// </summary>
     public int GetInt(string key,int defaultIntValue,string fileKey=""){
         Dictionary<string, object> configDic=GetSharedPreferences (fileKey);
         if (null != key && null != configDic && configDic.ContainsKey (key)) {
             string value = configDic[key].ToString();
             int result = 0;
             // The stored text must be a whole number: "12" gives 12, while "3.5" or "abc" gives
             // defaultIntValue.
             if(int.TryParse(value,out result))
             {
                 return result;
             }else{
                 return defaultIntValue;
             }
         } else {
             return defaultIntValue;
         }
     }

     public long GetLong(string key,long defaultLongValue,string fileKey=""){
         Dictionary<string, object> configDic=GetSharedPreferences (fileKey);
         if (null != key && null != configDic && configDic.ContainsKey (key)) {
             string value = configDic[key].ToString();
             long result = 0;
             if(long.TryParse(value,out result))
             {
                 return result;
             }else{
                 return defaultLongValue;
             }
         } else {
             return defaultLongValue;
         }
     }

     public double GetDouble(string key,double defaultDoubleValue,string fileKey=""){
         Dictionary<string, object> configDic=GetSharedPreferences (fileKey);
         if (null != key && null != configDic && configDic.ContainsKey (key)) {
             string value = configDic[key].ToString();
             double result = 0;
             // Parses with the current culture, matching the ToString that Commit used when
             // writing, as long as the culture has not changed in between.
             if(double.TryParse(value,out result))
             {
                 return result;
             }else{
                 return defaultDoubleValue;
             }
         } else {
             return defaultDoubleValue;
         }
     }

     public string GetString(string key,string defaultStrValue,string fileKey=""){
         Dictionary<string, object> configDic=GetSharedPreferences (fileKey);
         if (null != key && null != configDic && configDic.ContainsKey (key)) {
             // Returns the stored text as it is, with no parsing.
             return  configDic[key].ToString();
         } else {
             return defaultStrValue;
         }
     }
 }

    /// <summary>
    /// Collects changes in memory; nothing reaches disk until Commit. Each Put method returns the
    /// same Editor so calls can be chained.
    /// </summary>
    public class Editor
    {
        private string fileKey;
        private Dictionary<string, object> dictionary;

        public string FileKey {
            get { return fileKey; }
            set { fileKey = value; }
        }

        public Dictionary<string, object> configDictionary {
            get { return dictionary; }
            set { dictionary = value; }
        }

        public Editor(){
            this.configDictionary=new Dictionary<string, object>();
        }

        public Editor PutInt(string key,int intValue){
            // A null or empty key is ignored without error, and the Editor is still returned.
            if (!string.IsNullOrEmpty(key)) {
                if( configDictionary.ContainsKey(key))
                {
                    // Removing first lets Add replace an existing value instead of throwing on a
                    // duplicate key.
                    configDictionary.Remove(key);
                }
                configDictionary.Add(key,intValue);
            }
            return this;
        }
        public  Editor PutLong(string key,long longValue){
            if (!string.IsNullOrEmpty(key)) {
                if( configDictionary.ContainsKey(key))
                {
                    configDictionary.Remove(key);
                }
                configDictionary.Add(key,longValue);
            }
            return this;
        }

        public  Editor PutString(string key,string stringValue){
            if (!string.IsNullOrEmpty(key)) {
                if( configDictionary.ContainsKey(key))
                {
                    configDictionary.Remove(key);
                }
                configDictionary.Add(key,stringValue);
            }
            return this;
        }
        public Editor PutDouble(string key,double doubleValue){
            if (!string.IsNullOrEmpty(key)) {
                if( configDictionary.ContainsKey(key))
                {
                    configDictionary.Remove(key);
                }
                configDictionary.Add(key,doubleValue);
            }
            return this;
        }
        public Editor PutObject(string key,object objValue){
            if (!string.IsNullOrEmpty(key)) {
                if( configDictionary.ContainsKey(key))
                {
                    configDictionary.Remove(key);
                }
                configDictionary.Add(key,objValue);
            }
            return this;
        }

        public  bool Commit(){
            // An empty dictionary writes nothing, so the existing file is left as it is, and the
            // method returns false.
            if (configDictionary.Count <= 0)
                return false;
            try {
                // The document is built in memory first, so a key or value that can't be written
                // leaves the existing file whole.
                MemoryStream fs = new MemoryStream();
                using (fs)
                {
                    XmlWriterSettings settings = new XmlWriterSettings();
                    settings.Indent = true;
                    // UTF-8 without a byte-order mark.
                    settings.Encoding = new System.Text.UTF8Encoding(false);
                    settings.NewLineChars = Environment.NewLine;
                    XmlWriter writer = XmlWriter.Create(fs,settings);
                    using(writer)
                    {
                        writer.WriteStartDocument(false);
                        writer.WriteStartElement("root");
                        foreach (string objKey in configDictionary.Keys)
                        {
                            var objValue=configDictionary[objKey];
                            // Each key becomes an element name, so a key that is not a valid XML
                            // name throws here. A null value throws on ToString. In both cases the
                            // catch block below returns false.
                            writer.WriteElementString(objKey, objValue.ToString());
                        }
                        writer.WriteEndElement();
                        writer.WriteEndDocument();
                        writer.Close();
                        fs.Flush();
                        fs.Close();
                    }
                }
                if(File.Exists(FileKey))
                    File.Delete(FileKey);
                // MemoryStream.ToArray still returns the buffer after the stream is closed. The
                // old file is deleted only after the XML was built without error.
                File.WriteAllBytes(FileKey, fs.ToArray());
            } catch (Exception e) {
                Console.WriteLine("Editor save Exception:"+e);
                return false;
            }
            return true;
        }
    }
}
