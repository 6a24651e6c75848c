using UnityEngine;
using Xunit;

public class CheckPointAndIntroTests : LevelTest
{
	static bool[] shown(CheckPointGuns guns)
	{
		return new bool[] { guns.Gun1.activeSelf, guns.Gun2.activeSelf, guns.Gun3.activeSelf, guns.Gun4.activeSelf, guns.Gun5.activeSelf };
	}

	[Fact]
	public void ChosenGunShownThenHidden()
	{
		CheckPointGuns guns = Level.Load(4, false).checkPoint;
		Assert.Equal(new bool[] { false, false, false, true, false }, shown(guns));
		guns.HideCheckPointGun();
		Assert.Equal(new bool[5], shown(guns));
	}

	[Fact]
	public void SelectionOutsideOneToFiveLeavesTheGuns()
	{
		CheckPointGuns guns = Level.Load(6, false).checkPoint;
		guns.HideCheckPointGun();
		Assert.Equal(new bool[] { true, true, true, true, true }, shown(guns));
	}

	[Fact]
	public void TutorialPathGrowsStepByStep()
	{
		GameIntro intro = Level.Load(1, true).intro;
		Assert.Equal(1, logged("Design event: Tutorial"));
		Engine.Run(1.9F);
		Assert.False(intro.screen1.activeSelf);
		Engine.Run(0.2F);
		Assert.True(intro.screen1.activeSelf && intro.moveJoystick.enabled && !intro.rotateJoyStick.enabled);
		Assert.Equal(1, logged("Design event: Tutorial:JoyStickMove"));

		intro.gameObject.SendMessage("setScreen1False");
		intro.gameObject.SendMessage("setScreen1False");
		Assert.True(intro.rotateJoyStick.enabled);
		Assert.Equal(1, logged("Design event: Tutorial:JoyStickMove:JoyStickRotate"));
		Engine.Run(2.9F);
		Assert.True(intro.screen1.activeSelf);
		Engine.Run(0.2F);
		Assert.False(intro.screen1.activeSelf || intro.screen2.activeSelf);
		Engine.Run(3);
		Assert.True(intro.screen2.activeSelf);

		intro.gameObject.SendMessage("setScreen2False");
		Engine.Run(2.9F);
		Assert.True(intro.screen2.activeSelf);
		Engine.Run(0.2F);
		Assert.False(intro.screen2.activeSelf);

		intro.screen3.SetActive(true);
		intro.setScreen3();
		intro.setScreen3();
		Assert.True(intro.fireButton.enabled);
		Assert.Equal(1, logged("Design event: Tutorial:JoyStickMove:JoyStickRotate:UseKnife"));
		Engine.Run(4.9F);
		Assert.True(intro.screen3.activeSelf);
		Engine.Run(0.2F);
		Assert.False(intro.screen3.activeSelf);

		intro.gameObject.SetActive(false);
		intro.gameObject.SetActive(true);
		Engine.Run(2.1F);
		intro.gameObject.SendMessage("setScreen1False");
		Assert.True(intro.rotateJoyStick.enabled);
		intro.setScreen3();
		Assert.Equal(2, logged("Design event: Tutorial:JoyStickMove:JoyStickRotate:UseKnife"));
	}

	[Fact]
	public void KnifeStepHidesTheOtherHintsAndItsOwnOnMessage()
	{
		GameIntro intro = Level.Load(1, true).intro;
		Engine.Run(2.1F);
		intro.screen3.SetActive(true);
		intro.setScreen3();
		Assert.False(intro.screen1.activeSelf);
		intro.gameObject.SendMessage("setScreen3False");
		Assert.False(intro.screen3.activeSelf);
	}
}
