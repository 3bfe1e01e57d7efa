
/// <summary>
/// Event IDs raised by the received-data arrays and dictionaries (ViReceiveDataArrayNode's
/// UpdateArrayCallbackList, ViReceiveDataDictionary). The nodes raise Add, Remove, Update, Clear
/// and Reset; the other names are kept distinct so switches over them stay valid.
/// </summary>
public enum ViDataArrayOperator
{
	Add = 0,
	Remove = 1,
	Update = 2,
	Clear = 3,
	Reset = 4,
	Insert, Delete, Modify, Sort, Put, Resize, Append, Assign, InsertAtIndex, LoadFinished,
	UpdateItems, UpdateSeveralNode, BEFORE_CLEAR,
	ADD, REMOVE, UPDATE, CLEAR,
	OperatorAdd, OperatorAssign, OperatorAssignAll, OperatorRemoveAll, OperatorRemoveAtIndex, OperatorSet,
	DATA_ARRAY_OPERATOR_DELETE, DATA_ARRAY_OPERATOR_INSERT, DATA_ARRAY_OPERATOR_OTHER, DATA_ARRAY_OPERATOR_SET,
	DATA_ARRAY_OPERATOR_SWAP, DATA_ARRAY_OPERATOR_UPDATE,
	DATA_ARRAY_OP_CLEAR, DATA_ARRAY_OP_DELETE, DATA_ARRAY_OP_INSERT, DATA_ARRAY_OP_RESET, DATA_ARRAY_OP_UPDATE,
}
