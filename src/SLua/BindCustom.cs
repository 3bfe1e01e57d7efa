/*
 * Gives SLua a list of registration callbacks, each an Action taking an IntPtr and built from a
 * static reg method of a Lua_ wrapper class. The list covers List<int>, Dictionary<int,string>,
 * string, HelloWorld and a long run of UI widget, tween, drag-and-drop and helper types such as
 * UIPanel, UILabel, TweenPosition and UIScrollView. The caller receives the array and invokes the
 * entries in array order.
 */
using System;

namespace SLua
{
    /// <summary>
    /// SLua finds binder classes through this attribute; its integer argument orders this binder
    /// relative to other binders.
    /// </summary>
    [LuaBinder(3)]
    public class BindCustom
    {
        public static Action<IntPtr>[] GetBindList() {
            // Each entry is a method group converted to Action<IntPtr>. A wrapper class left out
            // of this array gets no registration call from this binder.
            Action<IntPtr>[] list= {
                Lua_System_Collections_Generic_List_1_int.reg,
                Lua_System_Collections_Generic_Dictionary_2_int_string.reg,
                Lua_System_String.reg,
                Lua_HelloWorld.reg,
                Lua_UIRect.reg,
                Lua_UIPanel.reg,
                Lua_UIRoot.reg,
                Lua_UISprite.reg,
                Lua_UISpriteAnimation.reg,
                Lua_UITextList.reg,
                Lua_UITexture.reg,
                Lua_UITooltip.reg,
                Lua_UIWidget.reg,
                Lua_UILabel.reg,
                Lua_UIAtlas.reg,
                Lua_UICamera.reg,
                Lua_UI2DSprite.reg,
                Lua_UI2DSpriteAnimation.reg,
                Lua_UITweener.reg,
                Lua_TweenAlpha.reg,
                Lua_TweenColor.reg,
                Lua_TweenPosition.reg,
                Lua_TweenPositionBaseWorldPosition.reg,
                Lua_TweenRotation.reg,
                Lua_TweenScale.reg,
                Lua_TweenTransform.reg,
                Lua_TweenVolume.reg,
                Lua_TweenWidth.reg,
                Lua_SpringPosition.reg,
                Lua_NGUIMath.reg,
                Lua_NGUIText.reg,
                Lua_NGUITools.reg,
                Lua_RealTime.reg,
                Lua_SpringPanel.reg,
                Lua_UIEventListener.reg,
                Lua_UIButton.reg,
                Lua_UIDragCamera.reg,
                Lua_UIDragDropContainer.reg,
                Lua_UIDragDropItem.reg,
                Lua_UIDragDropRoot.reg,
                Lua_UIDraggableCamera.reg,
                Lua_UIDragObject.reg,
                Lua_UIDragResize.reg,
                Lua_UIDragScrollView.reg,
                Lua_UIEventTrigger.reg,
                Lua_UIGrid.reg,
                Lua_UIPlayAnimation.reg,
                Lua_UIPlaySound.reg,
                Lua_UIPlayTween.reg,
                Lua_UIPopupList.reg,
                Lua_UIProgressBar.reg,
                Lua_UISavedOption.reg,
                Lua_UISlider.reg,
                Lua_UIScrollBar.reg,
                Lua_UIScrollView.reg,
                Lua_UITable.reg
            };

            // A new array is built on every call, so changing the returned array does not affect
            // later calls.
            return list;
        }
    }
}
