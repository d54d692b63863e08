/*
 * Holds one APPLY_PENDING call: a request and a response that last as long as the object, and an
 * error slot whose filling marks the call done. reset empties the slot and both messages so the
 * instance can be reused.
 */
using game;

namespace game
{
public class RPC_APPLY_PENDING : IRpc
{
    public IRpcError error;
    public RPC_REQ_APPLY_PENDING req = new RPC_REQ_APPLY_PENDING();
    public RPC_RSP_APPLY_PENDING rsp = new RPC_RSP_APPLY_PENDING();
    
    public string CLASS_NAME()
    {
        return "RPC_APPLY_PENDING";
    }
    
    public int getCode()
    {
        return RpcCode.APPLY_PENDING;
    }
    
    public void setError(IRpcError error)
    {
        this.error = error;
    }
    
    public IRpcError getError()
    {
        return error;
    }
    
    public IMetaStruct getRequest()
    {
        return req;
    }
    
    public IMetaStruct getResponse()
    {
        return rsp;
    }
    
    public bool isDone()
    {
        return error != null;
    }
    
    public bool isSuccess()
    {
        // This is also true while the call is pending, since error is still null.
        return error == null || error.isOk();
    }
    
    public bool isFailed()
    {
        return isDone() && !isSuccess();
    }
    
    public void reset()
    {
        error = null;
        req.reset();
        rsp.reset();
    }
}
}
