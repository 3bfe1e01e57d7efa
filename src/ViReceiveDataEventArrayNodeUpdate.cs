
/// <summary>
/// Event IDs of an array element's update: the same numbers as ViDataArrayOperator's Add, Remove,
/// Update and Reset, which are what the array nodes raise.
/// </summary>
public enum ViReceiveDataEventArrayNodeUpdate
{
	ADD = ViDataArrayOperator.Add,
	DELETE = ViDataArrayOperator.Remove,
	UPDATE = ViDataArrayOperator.Update,
	RESET_VALUE = ViDataArrayOperator.Reset,
	REPLACE = 100,
}
