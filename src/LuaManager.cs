/*
 * Holds one shared Lua server in static fields; Start creates and initializes it once, and
 * Complete marks it ready, before which RunScript and CallFunction do nothing.
 */
using SLua;

public class LuaManager {
	
	public LuaManager()
	{
	}
	
	private static bool bInitialized;
	private static LuaSvr lState = null;
	
	public static void Start() 
	{
		if (!bInitialized && lState == null) {
			lState = new LuaSvr();

			lState.init(null, Complete, LuaSvrFlag.LSF_BASIC);
		}
	}
	
	static void Complete()
	{
		bInitialized = true;
	}
	
	public static bool Initialized()
	{
		return bInitialized;
	}
	
	public static void RunScript(string luaFile)
	{
		if (!bInitialized) {
			return;
		}
		lState.start(luaFile);
	}
	
	public static void CallFunction(string textName, string functionName, params object[] args)
	{
		if (!bInitialized)
			return;
		
		// The function is looked up by name alone in the shared Lua state, and nothing is called
		// if it is not found.
		LuaFunction f = lState.luaState.getFunction(functionName);
		if (f!=null) {
			f.call(args);
		}
	}	
}
