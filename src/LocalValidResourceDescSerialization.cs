/*
 * Builds a static set of valid local resource names per type from a config prefab and answers
 * queries against it. BindData loads the prefab, reads each LocalValidResDescs component on it,
 * adds every non-empty name under its type, and destroys the loaded instance. LocalResNames and
 * VerifyLocalRes read only that shared dictionary, so before BindData runs they return null and
 * false.
 */
using UnityEngine;
using System.Collections.Generic;



public class  LocalValidResourceDescSerialization
{
	public static readonly string ConfigDataPrefab = "LocalValidResourceDescData";

	//< ResType, ResMainNames >
	private static Dictionary<ResType, Dictionary<string, string> >  LocalValidResourcesDescDict = new Dictionary<ResType, Dictionary<string, string> >();

	
//----------------------------------------------------------------------------
	public LocalValidResourceDescSerialization()
	{
	}

	public static void BindData()
	{
		InitDictFromSerializationData();
	}


//----------------------------------------------------------------------------
	//private
	private static void InitDictFromSerializationData()
	{
		GameObject inst_config_obj = ResourceModule.LoadGameObject(ConfigDataPrefab, ResType.T_ConfigData);
		
		if(inst_config_obj == null)
		{
			// On a load failure the dictionary is left as it was and nothing is destroyed.
			HayUtil.Debug.LogError("[ ConfigData初始化错误 ][ [LocalValidResourceDescSerialization] 数据文件加载失败!]");
			return;
		}
		
		LocalValidResDescs[] local_valid_res_descs =  inst_config_obj.GetComponents<LocalValidResDescs>();
		
		if( local_valid_res_descs != null )
		{
			foreach( LocalValidResDescs var_valid_res in local_valid_res_descs )
			{
				// A component with an unknown type or no names is skipped as a whole.
				if( ( var_valid_res != null )
				    && ( var_valid_res.LocalResType != ResType.T_UnkownType )
				    && ( var_valid_res.LocalValidResDatas != null )
				    && ( var_valid_res.LocalValidResDatas.Length > 0 ) )
				{

					foreach(string res_data in var_valid_res.LocalValidResDatas)
					{
						if(!string.IsNullOrEmpty(res_data))
						{
							AddValidLocalResToDict( res_data, var_valid_res.LocalResType );
						}
					
					}//foreach

				}
			}//foreach
		}
		
		if(inst_config_obj != null)
		{
			// Only the names are kept, so the loaded instance is no longer needed.
			GameObject.Destroy(inst_config_obj);
		}		
	}
	

	//public
	public static List<string> LocalResNames( ResType _ResType )
	{
		if( _ResType == ResType.T_UnkownType )
		{
			return null;
		}

		Dictionary<string, string> var_dic_local_valid_res = null;

		// A type with no entry gives null rather than an empty list; names come back in the
		// dictionary's enumeration order.
		if( LocalValidResourcesDescDict.TryGetValue( _ResType, out var_dic_local_valid_res ) )
		{
			if(var_dic_local_valid_res == null)
			{
				return null;
			}

			List<string>  list_local_res_main_names = new List<string>();

			foreach( KeyValuePair<string, string> var_kv_local_valid_res in var_dic_local_valid_res  )
			{
				if( string.IsNullOrEmpty(var_kv_local_valid_res.Key) )
				{
					continue;
				}

				list_local_res_main_names.Add( var_kv_local_valid_res.Key );
			}

			return list_local_res_main_names;
		}


		return null;
	}



	//< 验证是否是合法的主资源名 >
	public static bool VerifyLocalRes(string _ResMainName, ResType _ResType)
	{
		if( string.IsNullOrEmpty(_ResMainName) )
		{
			return false;
		}
		
		if( _ResType == ResType.T_UnkownType )
		{
			return false;
		}

		if( LocalValidResourcesDescDict.ContainsKey( _ResType ) )
		{
			Dictionary<string, string>  valid_res_in_dict = LocalValidResourcesDescDict[ _ResType ];

			// Matching uses the exact key, so names that differ only in case are distinct.
			return valid_res_in_dict.ContainsKey( _ResMainName );
		}

		return false;

	}



	private static void AddValidLocalResToDict(string _ResMainName, ResType _ResType)
	{
		if( string.IsNullOrEmpty(_ResMainName) )
		{
			return;
		}
		
		if( _ResType == ResType.T_UnkownType )
		{
			return;
		}
	
		if( LocalValidResourcesDescDict.ContainsKey( _ResType ) )
		{
			// Each inner dictionary stores a name as both key and value and works as a set.
			// Repeated names, including those from a second BindData, are ignored, and nothing is
			// ever removed.
			Dictionary<string, string>  valid_res_in_dict = LocalValidResourcesDescDict[ _ResType ];

			if( !valid_res_in_dict.ContainsKey( _ResMainName ) )
			{
				valid_res_in_dict.Add(_ResMainName, _ResMainName);
			}

		}
		else
		{
			Dictionary<string, string>  valid_res_in_dict_new = new Dictionary<string, string>();

			valid_res_in_dict_new.Add(_ResMainName, _ResMainName );

			LocalValidResourcesDescDict.Add( _ResType, valid_res_in_dict_new );
		}

	}
}
