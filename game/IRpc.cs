namespace game
{
	/// <summary>One RPC call: its code, request and response records and the error it ended with.</summary>
	public interface IRpc
	{
		string CLASS_NAME();
		int getCode();
		void setError(IRpcError error);
		IRpcError getError();
		IMetaStruct getRequest();
		IMetaStruct getResponse();
		bool isDone();
		bool isSuccess();
		bool isFailed();
		void reset();
	}
}
