using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using static Game.Tests.GameSession;

namespace Game.Tests.Ui
{
	// The world chat (ChatUI), opened from the main UI's chat button as a player does; the badges the main UI shows.
	[Collection("Engine")]
	public class ChatTests : IDisposable
	{
		readonly GameSession session = new GameSession();

		public void Dispose() { session.Dispose(); }

		static Transform Chat { get { return ChatControl.instance.transform; } }
		static Transform Input { get { return Chat.Find("Input"); } }
		/// <summary>
		/// ChatItem_29 is the last of the 30 item slots and holds the newest message.
		/// </summary>
		static string Last { get { return Label(Chat.Find("DraggablePanel/UIGrid/ChatItem_29/LabelName")); } }

		// The shown messages, oldest first.
		static List<string> Lines() {
			List<string> lines = new List<string>();
			for (int i = 0; i < 30; i++) {
				Transform t = Chat.Find("DraggablePanel/UIGrid/ChatItem_" + i);
				// Inactive items are empty slots, so fewer than 30 lines may come back.
				if (t.gameObject.activeSelf) lines.Add(Label(t.Find("LabelName")));
			}
			return lines;
		}

		// The chat button; the panel shows the room's recent messages; a frame later its input (SensitiveScreen) has started.
		// (xia: its own messages are told by its role id, 2)
		static void OpenChat() {
			LogIn("xia", "123456", "峨眉派");
			Click(MainUICtroler.instance.panels.Find(p => p.name == "Buttonchat").transform);
			Assert.True(RunUntil(() => ChatControl.instance != null && !string.IsNullOrEmpty(Last)));
			Frame.Run();
		}

		static void Say(string text) {
			Type(Input, text);
			// Type alone only sets the text; InputAdd runs the input's own handling.
			Input.gameObject.SendMessage("InputAdd", text);	// typed: the input hides a sensitive word
			Click(Chat.Find("ButtonSend"));
		}

		[Fact]
		public void TheChatShowsTheRecentMessagesAndASentMessageComesBack() {
			OpenChat();
			Assert.Contains("峨眉派 : 有人一起打大蛇吗", Lines());
			Assert.Contains("武当派 : 来了", Lines());
			Say("有人组队吗");
			// Sending clears the input at once, before the server answers.
			Assert.Equal("", Input.GetComponent<UIInput>().text);
			// The own message comes back wrapped in the colour tag [02d705].
			Assert.True(RunUntil(() => Last == "峨眉派 : [02d705]有人组队吗[-]"));
		}

		[Fact]
		public void ASensitiveWordIsMasked() {
			OpenChat();
			Say("你这个傻瓜");
			// Each character of the sensitive word becomes one star: two characters, two stars.
			Assert.True(RunUntil(() => Last == "峨眉派 : [02d705]你这个**[-]"));
		}

		[Fact]
		public void TheBadgesAfterLoginShowOnTheAssistantButton() {
			LogInAsHero();
			Transform x = MainUICtroler.instance.panels.Find(p => p.name == "Button_X").transform;
			// The assistant's badge reads 2 once the login's badges arrive.
			Assert.True(RunUntil(() => Label(x.Find("Panel/ZhushouUI/tishiLabel")) == "2"));
			Assert.True(x.Find("Panel/ZhushouUI/tishi").gameObject.activeSelf);
		}
	}
}
