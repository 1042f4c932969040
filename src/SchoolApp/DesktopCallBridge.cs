/*
 * Holds a page script for promise-based host calls: each request gets a fresh id and waits in a
 * map until complete receives the matching reply.
 */
namespace SchoolApp;

/// <summary>Owns the asynchronous request/response bridge used by the embedded app.</summary>
internal static class DesktopCallBridge
{
    /// <summary>
    /// Replies with an unknown or already expired id are dropped; a request unanswered after 45000
    /// ms is rejected and removed.
    /// </summary>
    internal const string Script = """
(()=>{
  const pending=new Map();
  window.schoolDesktopCalls={
    request(action,data={}) {
      const id=crypto.randomUUID();
      return new Promise((resolve,reject)=>{
        const timeout=setTimeout(()=>{pending.delete(id);reject(new Error('Desktop call request timed out'));},45000);
        pending.set(id,{resolve,reject,timeout});
        chrome.webview.postMessage(JSON.stringify({type:'desktop.call',id,action,...data}));
      });
    },
    complete(reply) {
      const task=pending.get(reply.id);if(!task)return;
      clearTimeout(task.timeout);pending.delete(reply.id);
      if(reply.error)task.reject(new Error(reply.error));else task.resolve(reply.result);
    },
    ended(){window.dispatchEvent(new Event('school-desktop-call-ended'));}
  };
})();
""";
}
