/*
 * Checks the RalviNex session configuration builder and payment wall container. serialise must
 * produce JSON without the optional fields that were never set. getJavaObject must hand every set
 * field to the native SessionConfigurationBuilder, which is read back through AndroidDevice.Get.
 * SRPaymentWallContainer must copy a wall parsed by AndroidDevice.FromJson into managed wall, slot
 * and merchandise objects. Each test builds its own input inline, so the tests share no state.
 */
using System.Collections.Generic;
using com.zendator.api;
using RalviNex;
using UnityEngine;
using Xunit;

public class RalviNexTests
{
	[Fact]
	public void SerialiseWritesOnlyTheFieldsThatAreSet()
	{
		// Only the lifetime value is set here. The expected JSON still carries isNewUser as false,
		// but uiLocale, tags and keyValues are left out because they were never set.
		SRSessionConfigurationBuilder plain = new SRSessionConfigurationBuilder().withRMTLifetimeValue(12.5f);
		Assert.Equal("{\"isNewUser\":false,\"rmtLifetimeValue\":12.5}", plain.serialise());

		string[] tags = { "vip", "new \"racer\"" };
		Dictionary<string, string> keyValues = new Dictionary<string, string> { { "garage", "3" }, { "colour", "red" } };
		SRSessionConfigurationBuilder builder = new SRSessionConfigurationBuilder().withUILocale("en").withNewUserFlag(true).withTags(tags).withKeyValues(keyValues);
		// The array and dictionary are changed after being handed to the builder, yet the expected
		// JSON below holds the original values. So the builder must keep its own copies taken when
		// the with calls ran.
		tags[0] = "changed";
		keyValues["garage"] = "changed";

		// Quotes inside a tag come out escaped as \" and rmtLifetimeValue appears as 0 when unset,
		// unlike the string and collection fields. Keys keep insertion order, so garage comes
		// before colour.
		Assert.Equal("{\"isNewUser\":true,\"uiLocale\":\"en\",\"rmtLifetimeValue\":0,\"tags\":[\"vip\",\"new \\\"racer\\\"\"],\"keyValues\":{\"garage\":\"3\",\"colour\":\"red\"}}", builder.serialise());
	}

	[Fact]
	public void JavaObjectCarriesEveryFieldToTheNativeBuilder()
	{
		// "vip" is passed twice, but the native side holds only two tags, so the duplicate is
		// dropped and first-seen order is kept.
		SRSessionConfigurationBuilder builder = new SRSessionConfigurationBuilder().withUILocale("fr").withNewUserFlag(true).withRMTLifetimeValue(4.99f)
			.withTags(new[] { "vip", "racer", "vip" }).withKeyValues(new Dictionary<string, string> { { "garage", "3" }, { "colour", "red" } });

		// The raw pointer from getJavaObject is turned back into the native builder so its fields
		// can be read directly.
		SessionConfigurationBuilder native = (SessionConfigurationBuilder)AndroidDevice.Get(builder.getJavaObject().GetRawObject());

		Assert.Equal("fr", native.uiLocale.language);
		Assert.Equal(new object[] { "vip", "racer" }, native.tags.toArray());
		Assert.Equal("3|red", native.keyValues.get("garage") + "|" + native.keyValues.get("colour"));
		Assert.True(native.newUserFlag);
		Assert.Equal(4.99f, native.rmtLifetimeValue);

		// A builder with nothing set must leave the native locale, tags and keyValues null rather
		// than empty, and the new user flag false.
		SessionConfigurationBuilder bare = (SessionConfigurationBuilder)AndroidDevice.Get(new SRSessionConfigurationBuilder().getJavaObject().GetRawObject());
		Assert.Null(bare.uiLocale);
		Assert.Null(bare.tags);
		Assert.Null(bare.keyValues);
		Assert.False(bare.newUserFlag);
	}

	/// <summary>
	/// One wall keyed "gold" with two slots. The first slot fills every field and nests a bundle
	/// inside a bundle down to a single wheel. The second leaves most keys out, to show what absent
	/// keys become.
	/// </summary>
	private const string kWalls = @"{""gold"": {
		""paymentWallHeading"": ""Need gold?"", ""shortTitle"": ""Gold"", ""longTitle"": ""Gold for racers"", ""currencyTitle"": ""coins"",
		""callToAction"": ""Buy"", ""adExtra"": ""a"", ""paymentWallKey"": ""wall-1"", ""paymentWallAdKey"": ""gold"", ""locale"": ""en"",
		""kind"": ""store"", ""urgency"": ""low"", ""paymentWallId"": ""17"", ""defaultSlotPosition"": 1, ""signedJson"": ""{}"",
		""signature"": ""sig"", ""extra"": ""e"", ""origin"": ""server"",
		""paymentWallSlots"": [
			{ ""title"": ""Pile"", ""subTitle"": ""of gold"", ""adjustment"": ""+10%"", ""badge"": ""best"", ""displayPosition"": 0, ""defaultSlot"": true,
			  ""sku"": ""gold.pile"", ""baseCurrencyPrice"": ""0.99"", ""baseCurrencyOriginalPrice"": ""1.99"", ""originalPriceSku"": ""gold.old"", ""extra"": ""x"",
			  ""baseAmount"": { ""gold"": ""100"" }, ""redemptionValue"": { ""gold"": 100, ""gems"": 5 },
			  ""adjustmentVirtualCurrencyMerchandise"": [],
			  ""merchandise"": { ""sku"": ""bundle"", ""name"": ""Bundle"", ""bundleMerchandise"": true,
				""inGameItemMerchandise"": [ { ""sku"": ""car"", ""bundleMerchandise"": true,
					""inGameItemMerchandise"": [ { ""sku"": ""wheel"", ""amount"": ""4"", ""bundleMerchandise"": false } ] } ] } },
			{ ""title"": ""Chest"", ""displayPosition"": 1, ""defaultSlot"": false, ""baseAmount"": {}, ""redemptionValue"": {},
			  ""merchandise"": { ""sku"": ""chest"", ""bundleMerchandise"": false } }
		] } }";

	[Fact]
	public void ContainerCopiesAWallWithItsSlotsAndNestedMerchandise()
	{
		// The container reads from whatever native object it is given, so setting nativeObject is
		// enough to exercise lookup and copying.
		SRPaymentWallContainer container = new SRPaymentWallContainer { nativeObject = AndroidDevice.FromJson(kWalls) };

		Assert.True(container.containsKey("gold"));
		Assert.False(container.containsKey("gems"));

		SRPaymentWall wall = container.getPaymentWall("gold");
		Assert.Equal("Need gold?|Gold|Gold for racers|coins|Buy|a|wall-1|gold|en|store|low|17|{}|sig|e|server", string.Join("|", wall.paymentWallHeading, wall.shortTitle,
			wall.longTitle, wall.currencyTitle, wall.callToAction, wall.adExtra, wall.paymentWallKey, wall.paymentWallAdKey, wall.locale, wall.kind, wall.urgency,
			wall.paymentWallId, wall.signedJson, wall.signature, wall.extra, wall.origin));
		Assert.Equal(1, wall.defaultSlotPosition);
		Assert.Equal(2, wall.paymentWallSlots.Length);

		SRPaymentWallSlot slot = wall.paymentWallSlots[0];
		Assert.Equal("Pile|of gold|+10%|best|gold.pile|0.99|1.99|gold.old|x", string.Join("|", slot.title, slot.subTitle, slot.adjustment, slot.badge, slot.sku,
			slot.baseCurrencyPrice, slot.baseCurrencyOriginalPrice, slot.originalPriceSku, slot.extra));
		Assert.True(slot.isDefaultSlot);
		Assert.Equal(new Dictionary<string, string> { { "gold", "100" } }, slot.baseAmount);
		Assert.Equal(new Dictionary<string, long> { { "gold", 100 }, { "gems", 5 } }, slot.redemptionValue);
		// An empty JSON array becomes an empty array, while a key missing altogether stays null,
		// as the next check shows.
		Assert.Empty(slot.adjustmentVirtualCurrencyMerchandise);
		Assert.Null(slot.adjustmentInGameItemMerchandise);

		// Two levels down: bundle, then car, then wheel.
		SRMerchandise wheel = slot.merchandise.inGameItemMerchandise[0].inGameItemMerchandise[0];
		Assert.True(slot.merchandise.isBundleMerchandise);
		Assert.Equal("Bundle", slot.merchandise.name);
		Assert.Equal("wheel|4", wheel.sku + "|" + wheel.amount);
		Assert.False(wheel.isBundleMerchandise);
		Assert.Null(wheel.inGameItemMerchandise);

		SRPaymentWallSlot chest = wall.paymentWallSlots[1];
		Assert.Equal(1, chest.displayPosition);
		// An empty JSON object gives an empty dictionary, not null, while missing merchandise
		// lists stay null.
		Assert.Empty(chest.baseAmount);
		Assert.Null(chest.merchandise.virtualCurrencyMerchandise);
	}
}
