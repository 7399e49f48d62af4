/*
 * Dispatches a call by method identifier and API name, passing an object argument array.
 */
namespace Helpshift {
	public interface IWorkerMethodDispatcher {
		void resolveAndCallApi(string methodIdentifier, string api, object[] args);
	}
}
