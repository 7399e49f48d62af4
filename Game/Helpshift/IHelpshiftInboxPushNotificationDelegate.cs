/*
 * Delegate interface that receives the identifier of a clicked inbox message push notification.
 */
namespace Helpshift {
	public interface IHelpshiftInboxPushNotificationDelegate {
		void OnInboxMessagePushNotificationClicked(string messageIdentifier);
	}
}
