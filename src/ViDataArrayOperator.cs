
/// <summary>
/// Event IDs raised by the received arrays and dictionaries (UpdateArrayCallbackList): Add (an
/// element came), Remove, Update (an element changed), Clear and Reset (all replaced). The game's
/// windows name them in several ways; each name below that means one of those five has its
/// number, the others have numbers of their own (of them, a dictionary raises DATA_ARRAY_OPERATOR_SET
/// for an entry set whole; the rest are never raised). UPDATE, which the servant window names
/// beside ADD, is not an element's change.
/// </summary>
public enum ViDataArrayOperator
{
	Add = 0,
	Remove = 1,
	Update = 2,
	Clear = 3,
	Reset = 4,

	ADD = Add, REMOVE = Remove, CLEAR = Clear,
	Append = Add, Delete = Remove, Modify = Update,
	OperatorAdd = Add, OperatorRemoveAtIndex = Remove, OperatorSet = Update, OperatorRemoveAll = Clear, OperatorAssignAll = Reset,
	DATA_ARRAY_OPERATOR_INSERT = Add, DATA_ARRAY_OPERATOR_DELETE = Remove, DATA_ARRAY_OPERATOR_UPDATE = Update,
	DATA_ARRAY_OP_INSERT = Add, DATA_ARRAY_OP_DELETE = Remove, DATA_ARRAY_OP_UPDATE = Update, DATA_ARRAY_OP_CLEAR = Clear, DATA_ARRAY_OP_RESET = Reset,

	Insert = 10, Sort, Put, Resize, Assign, InsertAtIndex, LoadFinished, UpdateItems, UpdateSeveralNode, BEFORE_CLEAR,
	OperatorAssign, DATA_ARRAY_OPERATOR_OTHER, DATA_ARRAY_OPERATOR_SET, DATA_ARRAY_OPERATOR_SWAP, UPDATE,
}
