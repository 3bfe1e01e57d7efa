/*
 * A plain class returning fixed greeting strings from an instance method and a static method.
 */
using UnityEngine;
using SLua;

public class HelloWorld {
	public HelloWorld() {
		 
	}
	
	public string getHelloWorld() {
		return "Hello World!";
	}
	
	public static string HelloWorldString() {
		return "Hello World from static call.";
	}
}
