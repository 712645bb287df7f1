// Stand-in for the Google Play Games plug-in: the real-time multiplayer client. The game server is
// not rebuilt: a room holds the local player and one opponent, and the host gives the room's
// connection, the opponent's messages and departure, and invitations. Messages sent are kept.
using System.Collections.Generic;

namespace GooglePlayGames.BasicApi.Multiplayer
{
    public interface RealTimeMultiplayerListener
    {
        void OnRoomSetupProgress(float percent);
        void OnRoomConnected(bool success);
        void OnLeftRoom();
        void OnParticipantLeft(Participant participant);
        void OnPeersConnected(string[] participantIds);
        void OnPeersDisconnected(string[] participantIds);
        void OnRealTimeMessageReceived(bool isReliable, string senderId, byte[] data);
    }

    public class Participant
    {
        public Participant(string participantId, string displayName) { ParticipantId = participantId; DisplayName = displayName; }
        public string ParticipantId { get; private set; }
        public string DisplayName { get; private set; }
    }

    public class Invitation
    {
        public Invitation(string invitationId, Participant inviter) { InvitationId = invitationId; Inviter = inviter; }
        public string InvitationId { get; private set; }
        public Participant Inviter { get; private set; }
    }

    public class TurnBasedMatch { }

    public class RealTimeMultiplayerClient
    {
        // For the host: who listens, how the room was asked for, the opponent, what was sent.
        public RealTimeMultiplayerListener Listener { get; private set; }
        public string Request { get; private set; }
        public bool InRoom { get; private set; }
        public Participant Opponent = new Participant("p_2", "Avversario");
        public readonly List<byte[]> Sent = new List<byte[]>();

        public void CreateQuickGame(uint minOpponents, uint maxOpponents, uint variant, RealTimeMultiplayerListener listener) { Ask("quick", listener); }
        public void CreateWithInvitationScreen(uint minOpponents, uint maxOpponents, uint variant, RealTimeMultiplayerListener listener) { Ask("invitation screen", listener); }
        public void AcceptFromInbox(RealTimeMultiplayerListener listener) { Ask("inbox", listener); }
        public void AcceptInvitation(string invitationId, RealTimeMultiplayerListener listener) { Ask("invitation " + invitationId, listener); }

        /// <summary>
        /// Only the request and the listener are recorded; OnRoomSetupProgress is never called, and
        /// nothing connects until the host calls ConnectRoom.
        /// </summary>
        void Ask(string request, RealTimeMultiplayerListener listener)
        {
            Request = request;
            Listener = listener;
        }

        public void SendMessageToAll(bool reliable, byte[] data)
        {
            // reliable is ignored, so every message sent in a room is kept, where the plug-in may
            // drop unreliable ones; the array is stored as given, so later changes to it show
            // here.
            if (InRoom) Sent.Add(data);
        }

        public void LeaveRoom()
        {
            if (!InRoom) return;
            InRoom = false;
            Listener?.OnLeftRoom();
        }

        public Participant GetSelf()
        {
            return new Participant("p_1", PlayGamesPlatform.Instance.GetUserDisplayName());
        }

        public List<Participant> GetConnectedParticipants()
        {
            return InRoom ? new List<Participant> { GetSelf(), Opponent } : new List<Participant>();
        }

        public void ConnectRoom()
        {
            InRoom = true;
            Listener.OnPeersConnected(new[] { Opponent.ParticipantId });
            Listener.OnRoomConnected(true);
        }

        public void ReceiveFromOpponent(byte[] data, bool reliable = true)
        {
            if (InRoom) Listener.OnRealTimeMessageReceived(reliable, Opponent.ParticipantId, data);
        }

        public void OpponentLeaves()
        {
            // InRoom stays true, so GetConnectedParticipants still lists the opponent after this,
            // unlike the plug-in.
            if (!InRoom) return;
            Listener.OnParticipantLeft(Opponent);
            Listener.OnPeersDisconnected(new[] { Opponent.ParticipantId });
        }

        // An invitation arrives through the delegate the game configured.
        public void ReceiveInvitation(Invitation invitation, bool shouldAutoAccept)
        {
            PlayGamesPlatform.Configuration.InvitationDelegate?.Invoke(invitation, shouldAutoAccept);
        }
    }
}
