/*
 * Holds one named, typed configuration value, with a separate field for each supported type, and
 * reports only the field selected by the stored type. Either constructor accepts the value only
 * when its runtime type matches the requested type exactly; otherwise the entry keeps an empty
 * name and UNKOWN_TYPE. The string constructor first maps a type token to the enum through
 * GetUserDataTypeFromTypeToken.
 */
using UnityEngine;

public class CustomConfigDataEntry
{
	/// <summary>
	/// The tokens are in enum order, so index i of this array names UserParamTypes value i.
	/// GetUserDataTypeFromTypeToken depends on that pairing.
	/// </summary>
	public static readonly string[] mUserParamTypeTokenList = {
		"INT"
		,"FLOAT"
		,"STRING"
		,"BOOLEAN"
		,"VECTOR2"
		,"VECTOR3"
		,"COLOR"
		};

	public enum UserParamTypes{
		INT = 0,
		FLOAT,
		STRING,
		BOOLEAN,
		VECTOR2,
		VECTOR3,
		COLOR,
		/// <summary>
		/// UNKOWN_TYPE has no token. It marks an entry whose type token or value was rejected.
		/// </summary>
		UNKOWN_TYPE
	}
	
	private string mDataName = string.Empty;				//数据存储的的名字，类似于物体的name
	public string ParamName{
		get{
			return mDataName;
		}
	}
	
	private UserParamTypes mDataType = UserParamTypes.UNKOWN_TYPE;	//数据存储的类型，类似于物体的tag
	public UserParamTypes ParamType{
		get{
			return mDataType;
		}
	}
	
	//不同的数据类型
	private int mUserParamInt = 0;
	private float mUserParamFloat = 0.0f;
	private bool mUserParamBool = false;
	private string mUserParamString = string.Empty;
	private Vector2 mUserParamVector2 = Vector2.zero;
	private Vector3 mUserParamVector3 = Vector3.zero;
	/// <summary>
	/// The unused fields keep these defaults, because Paramter only ever reads the field that
	/// matches mDataType.
	/// </summary>
	private Color mUserParamColor = Color.white;
	
	/// <summary>
	/// Returns the value boxed from the field that matches mDataType, or null for UNKOWN_TYPE, so
	/// callers must cast to the type that ParamType reports.
	/// </summary>
	public object Paramter
	{
		get{
			switch( mDataType )
			{
			case UserParamTypes.INT:
				return mUserParamInt;
			case UserParamTypes.FLOAT:
				return mUserParamFloat;
			case UserParamTypes.BOOLEAN:
				return mUserParamBool;
			case UserParamTypes.STRING:
				return mUserParamString;
			case UserParamTypes.VECTOR2:
				return mUserParamVector2;
			case UserParamTypes.VECTOR3:
				return mUserParamVector3;
			case UserParamTypes.COLOR:
				return mUserParamColor;
			default:
				return null;
			}
		}
	}
	
	/// <summary>
	/// An unknown token returns early with an empty name and UNKOWN_TYPE. hDataFormatValid is set
	/// true when paraData's runtime type differs from the token's type. For example, token "FLOAT"
	/// with a boxed double 1.5 fails the "is float" test, and a null paraData fails every case.
	/// </summary>
	public CustomConfigDataEntry( string dataName, string dataTypeToken, object paraData )
	{
		bool hDataFormatValid = false;
		
		UserParamTypes hUserType = GetUserDataTypeFromTypeToken( dataTypeToken );
		
		if( hUserType == UserParamTypes.UNKOWN_TYPE )
		{
			mDataName = string.Empty;
			mDataType = UserParamTypes.UNKOWN_TYPE;
			return;
		}
		
		switch ( hUserType )
		{
		case UserParamTypes.INT:
			if( paraData is int )
			{
				mUserParamInt = (int)paraData;
			}else{
				hDataFormatValid = true;
			}
			break;
		case UserParamTypes.FLOAT:
			if( paraData is float )
			{
				mUserParamFloat = (float)paraData;
			}else{
				hDataFormatValid = true;
			}
			break;
		case UserParamTypes.STRING:
			if( paraData is string )
			{
				mUserParamString = paraData as string;
			}else{
				hDataFormatValid = true;
			}
			break;
		case UserParamTypes.BOOLEAN:
			if( paraData is bool )
			{
				mUserParamBool = (bool)paraData;
			}else{
				hDataFormatValid = true;
			}
			break;
		case UserParamTypes.VECTOR2:
			if( paraData is Vector2 )
			{
				mUserParamVector2 = (Vector2)paraData;
			}else{
				hDataFormatValid = true;
			}
			break;
		case UserParamTypes.VECTOR3:
			if( paraData is Vector3 )
			{
				mUserParamVector3 = (Vector3)paraData;
			}else{
				hDataFormatValid = true;
			}
			break;
		case UserParamTypes.COLOR:
			if( paraData is Color )
			{
				mUserParamColor = (Color)paraData;
			}else{
				hDataFormatValid = true;
			}
			break;
		}
		
		if( hDataFormatValid )
		{
			mDataName = string.Empty;
			mDataType = UserParamTypes.UNKOWN_TYPE;
		}else{
			mDataName = dataName;
			mDataType = hUserType;
		}
	}

	/// <summary>
	/// Runs the same checks as the token constructor, minus the token lookup. Passing UNKOWN_TYPE
	/// matches no case, so the entry keeps dataName with type UNKOWN_TYPE and Paramter returns
	/// null.
	/// </summary>
	public CustomConfigDataEntry( string dataName, UserParamTypes paraType, object paraData )
	{
		bool hDataFormatValid = false;
		
		switch ( paraType )
		{
		case UserParamTypes.INT:
			if( paraData is int )
			{
				mUserParamInt = (int)paraData;
			}else{
				hDataFormatValid = true;
			}
			break;
		case UserParamTypes.FLOAT:
			if( paraData is float )
			{
				mUserParamFloat = (float)paraData;
			}else{
				hDataFormatValid = true;
			}
			break;
		case UserParamTypes.STRING:
			if( paraData is string )
			{
				mUserParamString = paraData as string;
			}else{
				hDataFormatValid = true;
			}
			break;
		case UserParamTypes.BOOLEAN:
			if( paraData is bool )
			{
				mUserParamBool = (bool)paraData;
			}else{
				hDataFormatValid = true;
			}
			break;
		case UserParamTypes.VECTOR2:
			if( paraData is Vector2 )
			{
				mUserParamVector2 = (Vector2)paraData;
			}else{
				hDataFormatValid = true;
			}
			break;
		case UserParamTypes.VECTOR3:
			if( paraData is Vector3 )
			{
				mUserParamVector3 = (Vector3)paraData;
			}else{
				hDataFormatValid = true;
			}
			break;
		case UserParamTypes.COLOR:
			if( paraData is Color )
			{
				mUserParamColor = (Color)paraData;
			}else{
				hDataFormatValid = true;
			}
			break;
		}
		
		if( hDataFormatValid )
		{
			mDataName = string.Empty;
			mDataType = UserParamTypes.UNKOWN_TYPE;
		}else{
			mDataName = dataName;
			mDataType = paraType;
		}
	}
	
	/// <summary>
	/// The comparison is exact and case-sensitive, so "int", " INT" and null all yield UNKOWN_TYPE.
	/// </summary>
	public static UserParamTypes GetUserDataTypeFromTypeToken( string UserParamTypeToken )
	{
		if( UserParamTypeToken == mUserParamTypeTokenList[0] )
		{
			return UserParamTypes.INT;
		}else if( UserParamTypeToken == mUserParamTypeTokenList[1])
		{
			return UserParamTypes.FLOAT;
		}else if( UserParamTypeToken == mUserParamTypeTokenList[2])
		{
			return UserParamTypes.STRING;
		}else if( UserParamTypeToken == mUserParamTypeTokenList[3])
		{
			return UserParamTypes.BOOLEAN;
		}else if( UserParamTypeToken == mUserParamTypeTokenList[4])
		{
			return UserParamTypes.VECTOR2;
		}else if( UserParamTypeToken == mUserParamTypeTokenList[5])
		{
			return UserParamTypes.VECTOR3;
		}else if( UserParamTypeToken == mUserParamTypeTokenList[6])
		{
			return UserParamTypes.COLOR;
		}
		
		return UserParamTypes.UNKOWN_TYPE;
	}
}
