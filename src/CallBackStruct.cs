/*
 * Bundles an event callback with two untyped arguments for a later invocation.
 */
using System;
using System.Collections.Generic;


// 内部 Delegate 调用参数
internal class CallBackStruct
{
    public EventCallBack _callBack;
    public object param1;
    public object param2;
}
