/*
 * Holds a SAVE_SOC_ID call and its state: req and rsp stay the same objects across resets. error
 * is null until setError stores the outcome, which then drives isDone, isSuccess and isFailed.
 */
using game;

namespace game
{
public class RPC_SAVE_SOC_ID : IRpc
{
    public IRpcError error;
    public RPC_REQ_SAVE_SOC_ID req = new RPC_REQ_SAVE_SOC_ID();
    public RPC_RSP_SAVE_SOC_ID rsp = new RPC_RSP_SAVE_SOC_ID();
    
    public string CLASS_NAME()
    {
        return "RPC_SAVE_SOC_ID";
    }
    
    public int getCode()
    {
        return RpcCode.SAVE_SOC_ID;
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
        // Any stored error, ok or not, counts as done.
        return error != null;
    }
    
    public bool isSuccess()
    {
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
