/*
 * Listener interface whose one method, onDexLoaded, takes no arguments and returns nothing.
 */
namespace Helpshift {
	public interface IDexLoaderListener {
		void onDexLoaded();
	}
}
