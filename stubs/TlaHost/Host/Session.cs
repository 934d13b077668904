// Stand-in for the host application's system file: it saves what each serializable plug-in
// writes in GetObjectData and hands it back through GetSavedData or the plug-in's load constructor.
using System;
using System.Collections;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using Zalrotor.LogicAnalyzer.TpiNet;

namespace TlaHost
{
	public class Session
	{
		/// <summary>What one plug-in wrote.</summary>
		[Serializable]
		private class SavedPlugIn
		{
			public string TypeName;
			public ArrayList Names = new ArrayList();
			public ArrayList Values = new ArrayList();
			public ArrayList Types = new ArrayList();
		}

		/// <summary>Writes the session file: every serializable plug-in's data, in the given order.</summary>
		public static void Save(string p_sPath, ICollection p_aPlugIns)
		{
			ArrayList aSaved = new ArrayList();
			foreach (object objPlugIn in p_aPlugIns)
			{
				ISerializable iSerializable = objPlugIn as ISerializable;
				if (iSerializable == null)
					continue;
				SerializationInfo objInfo = new SerializationInfo(objPlugIn.GetType(), new FormatterConverter());
				iSerializable.GetObjectData(objInfo, new StreamingContext(StreamingContextStates.File));
				SavedPlugIn objSaved = new SavedPlugIn();
				objSaved.TypeName = objPlugIn.GetType().FullName;
				foreach (SerializationEntry objEntry in objInfo)
				{
					objSaved.Names.Add(objEntry.Name);
					objSaved.Values.Add(objEntry.Value);
					objSaved.Types.Add(objEntry.ObjectType.AssemblyQualifiedName);
				}
				aSaved.Add(objSaved);
			}
			using (FileStream objStream = File.Create(p_sPath))
				new BinaryFormatter().Serialize(objStream, aSaved);
		}

		/// <summary>What each saved plug-in of the type wrote, in the saved order.</summary>
		public static SerializationInfo[] Load(string p_sPath, Type p_objPlugInType)
		{
			ArrayList aInfos = new ArrayList();
			ArrayList aSaved;
			using (FileStream objStream = File.OpenRead(p_sPath))
				aSaved = (ArrayList)new BinaryFormatter().Deserialize(objStream);
			foreach (SavedPlugIn objSaved in aSaved)
			{
				if (objSaved.TypeName != p_objPlugInType.FullName)
					continue;
				SerializationInfo objInfo = new SerializationInfo(p_objPlugInType, new FormatterConverter());
				for (int i = 0; i < objSaved.Names.Count; i++)
				{
					Type objType = Type.GetType((string)objSaved.Types[i], false);
					if (objType == null)
						objType = objSaved.Values[i] == null ? typeof(object) : objSaved.Values[i].GetType();
					objInfo.AddValue((string)objSaved.Names[i], objSaved.Values[i], objType);
				}
				aInfos.Add(objInfo);
			}
			return (SerializationInfo[])aInfos.ToArray(typeof(SerializationInfo));
		}

		/// <summary>The first saved data of the plug-in type, or null when the file holds none.</summary>
		public static PlugInSavedInfo GetSavedData(string p_sPath, Type p_objPlugInType)
		{
			SerializationInfo[] aInfos = Load(p_sPath, p_objPlugInType);
			return aInfos.Length > 0 ? new PlugInSavedInfo(aInfos[0]) : null;
		}
	}
}
