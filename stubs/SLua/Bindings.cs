// Stand-in for the Lua_* binding classes that SLua generates for the game: each exposes one type to Lua.
using System;

namespace SLua
{
	/// <summary>
	/// No member is named in these reg bodies: only the C# type name and the Lua name go to
	/// LuaObject.reg, whereas the classes SLua generates add each constructor, method and property
	/// with addMember and build the type's metatable with createTypeMetatable.
	/// </summary>
	public class Lua_System_Collections_Generic_List_1_int : LuaObject { public static void reg(IntPtr l) { reg(l, "System.Collections.Generic.List`1[System.Int32]", "List_int"); } }
	public class Lua_System_Collections_Generic_Dictionary_2_int_string : LuaObject { public static void reg(IntPtr l) { reg(l, "System.Collections.Generic.Dictionary`2[System.Int32,System.String]", "Dictionary_int_string"); } }
	public class Lua_System_String : LuaObject { public static void reg(IntPtr l) { reg(l, "System.String", "String"); } }
	public class Lua_HelloWorld : LuaObject { public static void reg(IntPtr l) { reg(l, "HelloWorld", "HelloWorld"); } }
	public class Lua_UIRect : LuaObject { public static void reg(IntPtr l) { reg(l, "UIRect", "UIRect"); } }
	public class Lua_UIPanel : LuaObject { public static void reg(IntPtr l) { reg(l, "UIPanel", "UIPanel"); } }
	public class Lua_UIRoot : LuaObject { public static void reg(IntPtr l) { reg(l, "UIRoot", "UIRoot"); } }
	public class Lua_UISprite : LuaObject { public static void reg(IntPtr l) { reg(l, "UISprite", "UISprite"); } }
	public class Lua_UISpriteAnimation : LuaObject { public static void reg(IntPtr l) { reg(l, "UISpriteAnimation", "UISpriteAnimation"); } }
	public class Lua_UITextList : LuaObject { public static void reg(IntPtr l) { reg(l, "UITextList", "UITextList"); } }
	public class Lua_UITexture : LuaObject { public static void reg(IntPtr l) { reg(l, "UITexture", "UITexture"); } }
	public class Lua_UITooltip : LuaObject { public static void reg(IntPtr l) { reg(l, "UITooltip", "UITooltip"); } }
	public class Lua_UIWidget : LuaObject { public static void reg(IntPtr l) { reg(l, "UIWidget", "UIWidget"); } }
	public class Lua_UILabel : LuaObject { public static void reg(IntPtr l) { reg(l, "UILabel", "UILabel"); } }
	public class Lua_UIAtlas : LuaObject { public static void reg(IntPtr l) { reg(l, "UIAtlas", "UIAtlas"); } }
	public class Lua_UICamera : LuaObject { public static void reg(IntPtr l) { reg(l, "UICamera", "UICamera"); } }
	public class Lua_UI2DSprite : LuaObject { public static void reg(IntPtr l) { reg(l, "UI2DSprite", "UI2DSprite"); } }
	public class Lua_UI2DSpriteAnimation : LuaObject { public static void reg(IntPtr l) { reg(l, "UI2DSpriteAnimation", "UI2DSpriteAnimation"); } }
	public class Lua_UITweener : LuaObject { public static void reg(IntPtr l) { reg(l, "UITweener", "UITweener"); } }
	public class Lua_TweenAlpha : LuaObject { public static void reg(IntPtr l) { reg(l, "TweenAlpha", "TweenAlpha"); } }
	public class Lua_TweenColor : LuaObject { public static void reg(IntPtr l) { reg(l, "TweenColor", "TweenColor"); } }
	public class Lua_TweenPosition : LuaObject { public static void reg(IntPtr l) { reg(l, "TweenPosition", "TweenPosition"); } }
	public class Lua_TweenPositionBaseWorldPosition : LuaObject { public static void reg(IntPtr l) { reg(l, "TweenPositionBaseWorldPosition", "TweenPositionBaseWorldPosition"); } }
	public class Lua_TweenRotation : LuaObject { public static void reg(IntPtr l) { reg(l, "TweenRotation", "TweenRotation"); } }
	public class Lua_TweenScale : LuaObject { public static void reg(IntPtr l) { reg(l, "TweenScale", "TweenScale"); } }
	public class Lua_TweenTransform : LuaObject { public static void reg(IntPtr l) { reg(l, "TweenTransform", "TweenTransform"); } }
	public class Lua_TweenVolume : LuaObject { public static void reg(IntPtr l) { reg(l, "TweenVolume", "TweenVolume"); } }
	public class Lua_TweenWidth : LuaObject { public static void reg(IntPtr l) { reg(l, "TweenWidth", "TweenWidth"); } }
	public class Lua_SpringPosition : LuaObject { public static void reg(IntPtr l) { reg(l, "SpringPosition", "SpringPosition"); } }
	public class Lua_NGUIMath : LuaObject { public static void reg(IntPtr l) { reg(l, "NGUIMath", "NGUIMath"); } }
	public class Lua_NGUIText : LuaObject { public static void reg(IntPtr l) { reg(l, "NGUIText", "NGUIText"); } }
	public class Lua_NGUITools : LuaObject { public static void reg(IntPtr l) { reg(l, "NGUITools", "NGUITools"); } }
	public class Lua_RealTime : LuaObject { public static void reg(IntPtr l) { reg(l, "RealTime", "RealTime"); } }
	public class Lua_SpringPanel : LuaObject { public static void reg(IntPtr l) { reg(l, "SpringPanel", "SpringPanel"); } }
	public class Lua_UIEventListener : LuaObject { public static void reg(IntPtr l) { reg(l, "UIEventListener", "UIEventListener"); } }
	public class Lua_UIButton : LuaObject { public static void reg(IntPtr l) { reg(l, "UIButton", "UIButton"); } }
	public class Lua_UIDragCamera : LuaObject { public static void reg(IntPtr l) { reg(l, "UIDragCamera", "UIDragCamera"); } }
	public class Lua_UIDragDropContainer : LuaObject { public static void reg(IntPtr l) { reg(l, "UIDragDropContainer", "UIDragDropContainer"); } }
	public class Lua_UIDragDropItem : LuaObject { public static void reg(IntPtr l) { reg(l, "UIDragDropItem", "UIDragDropItem"); } }
	public class Lua_UIDragDropRoot : LuaObject { public static void reg(IntPtr l) { reg(l, "UIDragDropRoot", "UIDragDropRoot"); } }
	public class Lua_UIDraggableCamera : LuaObject { public static void reg(IntPtr l) { reg(l, "UIDraggableCamera", "UIDraggableCamera"); } }
	public class Lua_UIDragObject : LuaObject { public static void reg(IntPtr l) { reg(l, "UIDragObject", "UIDragObject"); } }
	public class Lua_UIDragResize : LuaObject { public static void reg(IntPtr l) { reg(l, "UIDragResize", "UIDragResize"); } }
	public class Lua_UIDragScrollView : LuaObject { public static void reg(IntPtr l) { reg(l, "UIDragScrollView", "UIDragScrollView"); } }
	public class Lua_UIEventTrigger : LuaObject { public static void reg(IntPtr l) { reg(l, "UIEventTrigger", "UIEventTrigger"); } }
	public class Lua_UIGrid : LuaObject { public static void reg(IntPtr l) { reg(l, "UIGrid", "UIGrid"); } }
	public class Lua_UIPlayAnimation : LuaObject { public static void reg(IntPtr l) { reg(l, "UIPlayAnimation", "UIPlayAnimation"); } }
	public class Lua_UIPlaySound : LuaObject { public static void reg(IntPtr l) { reg(l, "UIPlaySound", "UIPlaySound"); } }
	public class Lua_UIPlayTween : LuaObject { public static void reg(IntPtr l) { reg(l, "UIPlayTween", "UIPlayTween"); } }
	public class Lua_UIPopupList : LuaObject { public static void reg(IntPtr l) { reg(l, "UIPopupList", "UIPopupList"); } }
	public class Lua_UIProgressBar : LuaObject { public static void reg(IntPtr l) { reg(l, "UIProgressBar", "UIProgressBar"); } }
	public class Lua_UISavedOption : LuaObject { public static void reg(IntPtr l) { reg(l, "UISavedOption", "UISavedOption"); } }
	public class Lua_UISlider : LuaObject { public static void reg(IntPtr l) { reg(l, "UISlider", "UISlider"); } }
	public class Lua_UIScrollBar : LuaObject { public static void reg(IntPtr l) { reg(l, "UIScrollBar", "UIScrollBar"); } }
	public class Lua_UIScrollView : LuaObject { public static void reg(IntPtr l) { reg(l, "UIScrollView", "UIScrollView"); } }
	public class Lua_UITable : LuaObject { public static void reg(IntPtr l) { reg(l, "UITable", "UITable"); } }
}
