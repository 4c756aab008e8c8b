/*
 * Sets up the facades the way the game does and runs InitCommand, then checks that it ends in the
 * INIT_NET_C command on the NET facade and that the facade keys create the expected types.
 */
using game.controller.init;
using game.facade;
using game.facade.net;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using Xunit;

namespace Game.Tests.Facades
{
	// The game's facades as the start sets them up: InitCommand reaches the command registered on the NET facade.
	[Collection("Engine")]
	public class FacadeTests
	{
		class Recorder : SimpleCommand
		{
			public INotification Got;
			public override void Execute(INotification notification) { Got = notification; }
		}

		[Fact]
		public void InitCommandSendsInitNetToTheNetFacadesCommand() {
			// RemoveAll clears the facades left by earlier tests, and the factory makes
			// GetInstance build the game's facade types.
			Facade.RemoveAll();
			Facade.FacadeFactory = GameFacade.CreateFacade;
			var recorder = new Recorder();
			// The recorder is registered before InitCommand runs, so INIT_NET_C reaches the
			// recorder.
			NetFacade.GetInstance().RegisterCommand(NetFacadeCMD.INIT_NET_C, recorder);

			new InitCommand().Execute(new Notification("start"));

			Assert.Equal(NetFacadeCMD.INIT_NET_C, recorder.Got.Name);
			Assert.IsType<NetFacade>(Facade.GetInstance(GameFacade.NET_FACADE));
			Assert.IsType<GameFacade>(Facade.GetInstance(GameFacade.POP_FACADE));
		}
	}
}
