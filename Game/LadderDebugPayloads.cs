/// <summary>
/// Holds three public static strings, each a complete JSON document: a ladder description with its
/// opponent cards, prizes and zone rules; a single card record; and an array of card records. The
/// class has no methods, and nothing here parses or reads these values. The three payloads share
/// one record layout. Each record pairs major and minor values for engine, chassis, weight and
/// gearing, and adds a state code, several timestamps and win, loss and draw counters. The fields
/// are public, static and not readonly. If any code reassigns one, every later reader in the
/// process sees the new text.
/// </summary>
public class LadderDebugPayloads
{
    /// <summary>
    /// A single JSON object built by joining literals with +. The tab characters between fields are
    /// ordinary JSON whitespace, so they do not change the parsed result. The opponents array holds
    /// 30 card records with the same keys as cardRecordJson. They all share one cardRecordId and
    /// differ in cardId and stat values. The prizes array has six entries, of which only the third
    /// and fifth are non-empty. prizeValue is the number 100 when prizeType is 1, but a quoted id
    /// string when prizeType is 3. Any type that receives prizes must therefore accept both a
    /// number and a string in that field.
    /// </summary>
    public static string ladderJsonPayload = "{\"id\": \"a305524b-dda1-4c7c-9e2e-af230fee7104\", \"bossStartQuote\":\"Welcome to ladder! Gain 3 stars on each rung to advance and collect amazing prizes.\", \"bossEndQuote\":\"GODDAMN BEAT ME? YOU BEAT ME?!\", \"challengeSetIds\": [\"fdcfe48d-b55f-4b77-b4bc-d140862ddf36\", \"b949adb2-0f6b-4fa9-b618-826782098dca\"],\"opponents\": [{" +
        "\t\"cardRecordId\": \"3c194822-1178-48e9-b516-cec6e9a5b82d\"," +
        "\t\"cardId\": \"14a4f67a-5a48-4d30-9620-6b88898152e8\"," +
        "\t\"engineMajor\": 1," +
        "\t\"engineMinor\": 2," +
        "\t\"chassisMajor\": 2," +
        "\t\"chassisMinor\": 0," +
        "\t\"weightMajor\": 3," +
        "\t\"weightMinor\": 3," +
        "\t\"gearingMajor\": 1," +
        "\t\"gearingMinor\": 0," +
        "\t\"lockedInEvent\": false," +
        "\t\"state\": 1," +
        "\t\"dateStateChanged\": \"2017-10-20T09:36:05.419Z\"," +
        "\t\"racesTilService\": 8," +
        "\t\"serviceCompletesAt\": \"2017-10-20T09:36:05.419Z\"," +
        "\t\"fuseCompletesAt\": \"2017-10-20T09:36:05.419Z\"," +
        "\t\"holdExpiresAt\": \"2017-10-20T09:36:05.419Z\"," +
        "\t\"fusing\": 0," +
        "\t\"cardWins\": 0," +
        "\t\"cardLosses\": 0," +
        "\t\"cardDraws\": 0" +
    "}, {" +
"\t\"cardRecordId\": \"3c194822-1178-48e9-b516-cec6e9a5b82d\"," +
"\t\"cardId\": \"a6ba682f-9e4b-4747-afbc-3df6dfa129c0\"," +
"\t\"engineMajor\": 2," +
"\t\"engineMinor\": 3," +
"\t\"chassisMajor\": 1," +
"\t\"chassisMinor\": 0," +
"\t\"weightMajor\": 1," +
"\t\"weightMinor\": 0," +
"\t\"gearingMajor\": 1," +
"\t\"gearingMinor\": 0," +
"\t\"lockedInEvent\": false," +
"\t\"state\": 1," +
"\t\"dateStateChanged\": \"2017-10-20T09:36:05.419Z\"," +
"\t\"racesTilService\": 8," +
"\t\"serviceCompletesAt\": \"2017-10-20T09:36:05.419Z\"," +
"\t\"fuseCompletesAt\": \"2017-10-20T09:36:05.419Z\"," +
"\t\"holdExpiresAt\": \"2017-10-20T09:36:05.419Z\"," +
"\t\"fusing\": 0," +
"\t\"cardWins\": 0," +
"\t\"cardLosses\": 0," +
"\t\"cardDraws\": 0" +
"}, {" +
"\t\"cardRecordId\": \"3c194822-1178-48e9-b516-cec6e9a5b82d\"," +
"\t\"cardId\": \"67988de2-ddf8-4716-90c7-46aeeafd4d66\"," +
"\t\"engineMajor\": 1," +
"\t\"engineMinor\": 0," +
"\t\"chassisMajor\": 1," +
"\t\"chassisMinor\": 0," +
"\t\"weightMajor\": 3," +
"\t\"weightMinor\": 2," +
"\t\"gearingMajor\": 1," +
"\t\"gearingMinor\": 0," +
"\t\"lockedInEvent\": false," +
"\t\"state\": 1," +
"\t\"dateStateChanged\": \"2017-10-20T09:36:05.419Z\"," +
"\t\"racesTilService\": 8," +
"\t\"serviceCompletesAt\": \"2017-10-20T09:36:05.419Z\"," +
"\t\"fuseCompletesAt\": \"2017-10-20T09:36:05.419Z\"," +
"\t\"holdExpiresAt\": \"2017-10-20T09:36:05.419Z\"," +
"\t\"fusing\": 0," +
"\t\"cardWins\": 0," +
"\t\"cardLosses\": 0," +
"\t\"cardDraws\": 0" +
"}, {" +
"\t\"cardRecordId\": \"3c194822-1178-48e9-b516-cec6e9a5b82d\"," +
"\t\"cardId\": \"2944eeb9-6d44-4b3c-b3f9-e935e9c251e3\"," +
"\t\"engineMajor\": 1," +
"\t\"engineMinor\": 3," +
"\t\"chassisMajor\": 2," +
"\t\"chassisMinor\": 3," +
"\t\"weightMajor\": 3," +
"\t\"weightMinor\": 0," +
"\t\"gearingMajor\": 1," +
"\t\"gearingMinor\": 0," +
"\t\"lockedInEvent\": false," +
"\t\"state\": 1," +
"\t\"dateStateChanged\": \"2017-10-20T09:36:05.419Z\"," +
"\t\"racesTilService\": 8," +
"\t\"serviceCompletesAt\": \"2017-10-20T09:36:05.419Z\"," +
"\t\"fuseCompletesAt\": \"2017-10-20T09:36:05.419Z\"," +
"\t\"holdExpiresAt\": \"2017-10-20T09:36:05.419Z\"," +
"\t\"fusing\": 0," +
"\t\"cardWins\": 0," +
"\t\"cardLosses\": 0," +
"\t\"cardDraws\": 0" +
"}, {" +
"\t\"cardRecordId\": \"3c194822-1178-48e9-b516-cec6e9a5b82d\"," +
"\t\"cardId\": \"2b3ab9fd-068f-4458-a295-2f9c4fed5653\"," +
"\t\"engineMajor\": 1," +
"\t\"engineMinor\": 1," +
"\t\"chassisMajor\": 1," +
"\t\"chassisMinor\": 0," +
"\t\"weightMajor\": 1," +
"\t\"weightMinor\": 2," +
"\t\"gearingMajor\": 1," +
"\t\"gearingMinor\": 0," +
"\t\"lockedInEvent\": false," +
"\t\"state\": 1," +
"\t\"dateStateChanged\": \"2017-10-20T09:36:05.419Z\"," +
"\t\"racesTilService\": 8," +
"\t\"serviceCompletesAt\": \"2017-10-20T09:36:05.419Z\"," +
"\t\"fuseCompletesAt\": \"2017-10-20T09:36:05.419Z\"," +
"\t\"holdExpiresAt\": \"2017-10-20T09:36:05.419Z\"," +
"\t\"fusing\": 0," +
"\t\"cardWins\": 0," +
"\t\"cardLosses\": 0," +
"\t\"cardDraws\": 0" +
"}, {" +
"\t\"cardRecordId\": \"3c194822-1178-48e9-b516-cec6e9a5b82d\"," +
"\t\"cardId\": \"8c48edf6-176a-48c7-80fb-8fd867a6de63\"," +
"\t\"engineMajor\": 1," +
"\t\"engineMinor\": 3," +
"\t\"chassisMajor\": 1," +
"\t\"chassisMinor\": 1," +
"\t\"weightMajor\": 3," +
"\t\"weightMinor\": 0," +
"\t\"gearingMajor\": 1," +
"\t\"gearingMinor\": 0," +
"\t\"lockedInEvent\": false," +
"\t\"state\": 1," +
"\t\"dateStateChanged\": \"2017-10-20T09:36:05.419Z\"," +
"\t\"racesTilService\": 8," +
"\t\"serviceCompletesAt\": \"2017-10-20T09:36:05.419Z\"," +
"\t\"fuseCompletesAt\": \"2017-10-20T09:36:05.419Z\"," +
"\t\"holdExpiresAt\": \"2017-10-20T09:36:05.419Z\"," +
"\t\"fusing\": 0," +
"\t\"cardWins\": 0," +
"\t\"cardLosses\": 0," +
"\t\"cardDraws\": 0" +
"}, {" +
"\t\"cardRecordId\": \"3c194822-1178-48e9-b516-cec6e9a5b82d\"," +
"\t\"cardId\": \"8f104d8d-4010-4f70-b2a3-d18396831968\"," +
"\t\"engineMajor\": 2," +
"\t\"engineMinor\": 0," +
"\t\"chassisMajor\": 3," +
"\t\"chassisMinor\": 2," +
"\t\"weightMajor\": 1," +
"\t\"weightMinor\": 0," +
"\t\"gearingMajor\": 1," +
"\t\"gearingMinor\": 0," +
"\t\"lockedInEvent\": false," +
"\t\"state\": 1," +
"\t\"dateStateChanged\": \"2017-10-20T09:36:05.419Z\"," +
"\t\"racesTilService\": 8," +
"\t\"serviceCompletesAt\": \"2017-10-20T09:36:05.419Z\"," +
"\t\"fuseCompletesAt\": \"2017-10-20T09:36:05.419Z\"," +
"\t\"holdExpiresAt\": \"2017-10-20T09:36:05.419Z\"," +
"\t\"fusing\": 0," +
"\t\"cardWins\": 0," +
"\t\"cardLosses\": 0," +
"\t\"cardDraws\": 0" +
"}, {" +
"\t\"cardRecordId\": \"3c194822-1178-48e9-b516-cec6e9a5b82d\"," +
"\t\"cardId\": \"563ce7ba-fbd2-4b74-a67e-0101f973d4cb\"," +
"\t\"engineMajor\": 2," +
"\t\"engineMinor\": 2," +
"\t\"chassisMajor\": 1," +
"\t\"chassisMinor\": 0," +
"\t\"weightMajor\": 1," +
"\t\"weightMinor\": 0," +
"\t\"gearingMajor\": 1," +
"\t\"gearingMinor\": 0," +
"\t\"lockedInEvent\": false," +
"\t\"state\": 1," +
"\t\"dateStateChanged\": \"2017-10-20T09:36:05.419Z\"," +
"\t\"racesTilService\": 8," +
"\t\"serviceCompletesAt\": \"2017-10-20T09:36:05.419Z\"," +
"\t\"fuseCompletesAt\": \"2017-10-20T09:36:05.419Z\"," +
"\t\"holdExpiresAt\": \"2017-10-20T09:36:05.419Z\"," +
"\t\"fusing\": 0," +
"\t\"cardWins\": 0," +
"\t\"cardLosses\": 0," +
"\t\"cardDraws\": 0" +
"}, {" +
"\t\"cardRecordId\": \"3c194822-1178-48e9-b516-cec6e9a5b82d\"," +
"\t\"cardId\": \"f1c480b2-2714-4fbd-9f9e-45f2e6bd843e\"," +
"\t\"engineMajor\": 1," +
"\t\"engineMinor\": 1," +
"\t\"chassisMajor\": 3," +
"\t\"chassisMinor\": 1," +
"\t\"weightMajor\": 1," +
"\t\"weightMinor\": 0," +
"\t\"gearingMajor\": 1," +
"\t\"gearingMinor\": 0," +
"\t\"lockedInEvent\": false," +
"\t\"state\": 1," +
"\t\"dateStateChanged\": \"2017-10-20T09:36:05.419Z\"," +
"\t\"racesTilService\": 8," +
"\t\"serviceCompletesAt\": \"2017-10-20T09:36:05.419Z\"," +
"\t\"fuseCompletesAt\": \"2017-10-20T09:36:05.419Z\"," +
"\t\"holdExpiresAt\": \"2017-10-20T09:36:05.419Z\"," +
"\t\"fusing\": 0," +
"\t\"cardWins\": 0," +
"\t\"cardLosses\": 0," +
"\t\"cardDraws\": 0" +
"}, {" +
"\t\"cardRecordId\": \"3c194822-1178-48e9-b516-cec6e9a5b82d\"," +
"\t\"cardId\": \"127e776a-3fad-4dfc-ab64-2a037398c662\"," +
"\t\"engineMajor\": 1," +
"\t\"engineMinor\": 2," +
"\t\"chassisMajor\": 3," +
"\t\"chassisMinor\": 2," +
"\t\"weightMajor\": 1," +
"\t\"weightMinor\": 0," +
"\t\"gearingMajor\": 1," +
"\t\"gearingMinor\": 0," +
"\t\"lockedInEvent\": false," +
"\t\"state\": 1," +
"\t\"dateStateChanged\": \"2017-10-20T09:36:05.419Z\"," +
"\t\"racesTilService\": 8," +
"\t\"serviceCompletesAt\": \"2017-10-20T09:36:05.419Z\"," +
"\t\"fuseCompletesAt\": \"2017-10-20T09:36:05.419Z\"," +
"\t\"holdExpiresAt\": \"2017-10-20T09:36:05.419Z\"," +
"\t\"fusing\": 0," +
"\t\"cardWins\": 0," +
"\t\"cardLosses\": 0," +
"\t\"cardDraws\": 0" +
"}, {" +
"\t\"cardRecordId\": \"3c194822-1178-48e9-b516-cec6e9a5b82d\"," +
"\t\"cardId\": \"8308a6e4-8e47-4fd6-b982-9c1033d3b042\"," +
"\t\"engineMajor\": 1," +
"\t\"engineMinor\": 3," +
"\t\"chassisMajor\": 3," +
"\t\"chassisMinor\": 3," +
"\t\"weightMajor\": 1," +
"\t\"weightMinor\": 0," +
"\t\"gearingMajor\": 1," +
"\t\"gearingMinor\": 0," +
"\t\"lockedInEvent\": false," +
"\t\"state\": 1," +
"\t\"dateStateChanged\": \"2017-10-20T09:36:05.419Z\"," +
"\t\"racesTilService\": 8," +
"\t\"serviceCompletesAt\": \"2017-10-20T09:36:05.419Z\"," +
"\t\"fuseCompletesAt\": \"2017-10-20T09:36:05.419Z\"," +
"\t\"holdExpiresAt\": \"2017-10-20T09:36:05.419Z\"," +
"\t\"fusing\": 0," +
"\t\"cardWins\": 0," +
"\t\"cardLosses\": 0," +
"\t\"cardDraws\": 0" +
"}, {" +
"\t\"cardRecordId\": \"3c194822-1178-48e9-b516-cec6e9a5b82d\"," +
"\t\"cardId\": \"53e9e583-cc92-4267-8900-6ab516d9071f\"," +
"\t\"engineMajor\": 1," +
"\t\"engineMinor\": 0," +
"\t\"chassisMajor\": 2," +
"\t\"chassisMinor\": 1," +
"\t\"weightMajor\": 1," +
"\t\"weightMinor\": 3," +
"\t\"gearingMajor\": 1," +
"\t\"gearingMinor\": 0," +
"\t\"lockedInEvent\": false," +
"\t\"state\": 1," +
"\t\"dateStateChanged\": \"2017-10-20T09:36:05.419Z\"," +
"\t\"racesTilService\": 8," +
"\t\"serviceCompletesAt\": \"2017-10-20T09:36:05.419Z\"," +
"\t\"fuseCompletesAt\": \"2017-10-20T09:36:05.419Z\"," +
"\t\"holdExpiresAt\": \"2017-10-20T09:36:05.419Z\"," +
"\t\"fusing\": 0," +
"\t\"cardWins\": 0," +
"\t\"cardLosses\": 0," +
"\t\"cardDraws\": 0" +
"}, {" +
"\t\"cardRecordId\": \"3c194822-1178-48e9-b516-cec6e9a5b82d\"," +
"\t\"cardId\": \"0add008e-0bb6-4dbe-a02e-7ad2a4dc8e74\"," +
"\t\"engineMajor\": 1," +
"\t\"engineMinor\": 1," +
"\t\"chassisMajor\": 2," +
"\t\"chassisMinor\": 3," +
"\t\"weightMajor\": 1," +
"\t\"weightMinor\": 0," +
"\t\"gearingMajor\": 1," +
"\t\"gearingMinor\": 0," +
"\t\"lockedInEvent\": false," +
"\t\"state\": 1," +
"\t\"dateStateChanged\": \"2017-10-20T09:36:05.419Z\"," +
"\t\"racesTilService\": 8," +
"\t\"serviceCompletesAt\": \"2017-10-20T09:36:05.419Z\"," +
"\t\"fuseCompletesAt\": \"2017-10-20T09:36:05.419Z\"," +
"\t\"holdExpiresAt\": \"2017-10-20T09:36:05.419Z\"," +
"\t\"fusing\": 0," +
"\t\"cardWins\": 0," +
"\t\"cardLosses\": 0," +
"\t\"cardDraws\": 0" +
"}, {" +
"\t\"cardRecordId\": \"3c194822-1178-48e9-b516-cec6e9a5b82d\"," +
"\t\"cardId\": \"048406c5-fab9-4543-a69b-294c7f09fe3a\"," +
"\t\"engineMajor\": 1," +
"\t\"engineMinor\": 1," +
"\t\"chassisMajor\": 1," +
"\t\"chassisMinor\": 0," +
"\t\"weightMajor\": 1," +
"\t\"weightMinor\": 3," +
"\t\"gearingMajor\": 1," +
"\t\"gearingMinor\": 0," +
"\t\"lockedInEvent\": false," +
"\t\"state\": 1," +
"\t\"dateStateChanged\": \"2017-10-20T09:36:05.419Z\"," +
"\t\"racesTilService\": 8," +
"\t\"serviceCompletesAt\": \"2017-10-20T09:36:05.419Z\"," +
"\t\"fuseCompletesAt\": \"2017-10-20T09:36:05.419Z\"," +
"\t\"holdExpiresAt\": \"2017-10-20T09:36:05.419Z\"," +
"\t\"fusing\": 0," +
"\t\"cardWins\": 0," +
"\t\"cardLosses\": 0," +
"\t\"cardDraws\": 0" +
"}, {" +
"\t\"cardRecordId\": \"3c194822-1178-48e9-b516-cec6e9a5b82d\"," +
"\t\"cardId\": \"8b053bd7-0956-4542-a46b-b0e9a478eee3\"," +
"\t\"engineMajor\": 1," +
"\t\"engineMinor\": 1," +
"\t\"chassisMajor\": 1," +
"\t\"chassisMinor\": 0," +
"\t\"weightMajor\": 3," +
"\t\"weightMinor\": 2," +
"\t\"gearingMajor\": 1," +
"\t\"gearingMinor\": 0," +
"\t\"lockedInEvent\": false," +
"\t\"state\": 1," +
"\t\"dateStateChanged\": \"2017-10-20T09:36:05.419Z\"," +
"\t\"racesTilService\": 8," +
"\t\"serviceCompletesAt\": \"2017-10-20T09:36:05.419Z\"," +
"\t\"fuseCompletesAt\": \"2017-10-20T09:36:05.419Z\"," +
"\t\"holdExpiresAt\": \"2017-10-20T09:36:05.419Z\"," +
"\t\"fusing\": 0," +
"\t\"cardWins\": 0," +
"\t\"cardLosses\": 0," +
"\t\"cardDraws\": 0" +
"}, {" +
"\t\"cardRecordId\": \"3c194822-1178-48e9-b516-cec6e9a5b82d\"," +
"\t\"cardId\": \"3e531c3d-0ac4-4eec-9f1f-409769c369c7\"," +
"\t\"engineMajor\": 1," +
"\t\"engineMinor\": 2," +
"\t\"chassisMajor\": 3," +
"\t\"chassisMinor\": 3," +
"\t\"weightMajor\": 3," +
"\t\"weightMinor\": 0," +
"\t\"gearingMajor\": 1," +
"\t\"gearingMinor\": 0," +
"\t\"lockedInEvent\": false," +
"\t\"state\": 1," +
"\t\"dateStateChanged\": \"2017-10-20T09:36:05.419Z\"," +
"\t\"racesTilService\": 8," +
"\t\"serviceCompletesAt\": \"2017-10-20T09:36:05.419Z\"," +
"\t\"fuseCompletesAt\": \"2017-10-20T09:36:05.419Z\"," +
"\t\"holdExpiresAt\": \"2017-10-20T09:36:05.419Z\"," +
"\t\"fusing\": 0," +
"\t\"cardWins\": 0," +
"\t\"cardLosses\": 0," +
"\t\"cardDraws\": 0" +
"}, {" +
"\t\"cardRecordId\": \"3c194822-1178-48e9-b516-cec6e9a5b82d\"," +
"\t\"cardId\": \"f33c05e6-e31c-49e3-82ee-f28c031cc12b\"," +
"\t\"engineMajor\": 1," +
"\t\"engineMinor\": 0," +
"\t\"chassisMajor\": 1," +
"\t\"chassisMinor\": 1," +
"\t\"weightMajor\": 1," +
"\t\"weightMinor\": 1," +
"\t\"gearingMajor\": 1," +
"\t\"gearingMinor\": 0," +
"\t\"lockedInEvent\": false," +
"\t\"state\": 1," +
"\t\"dateStateChanged\": \"2017-10-20T09:36:05.419Z\"," +
"\t\"racesTilService\": 8," +
"\t\"serviceCompletesAt\": \"2017-10-20T09:36:05.419Z\"," +
"\t\"fuseCompletesAt\": \"2017-10-20T09:36:05.419Z\"," +
"\t\"holdExpiresAt\": \"2017-10-20T09:36:05.419Z\"," +
"\t\"fusing\": 0," +
"\t\"cardWins\": 0," +
"\t\"cardLosses\": 0," +
"\t\"cardDraws\": 0" +
"}, {" +
"\t\"cardRecordId\": \"3c194822-1178-48e9-b516-cec6e9a5b82d\"," +
"\t\"cardId\": \"405d6eb4-82f1-4793-a8f8-03bc2bd62d79\"," +
"\t\"engineMajor\": 2," +
"\t\"engineMinor\": 1," +
"\t\"chassisMajor\": 2," +
"\t\"chassisMinor\": 3," +
"\t\"weightMajor\": 1," +
"\t\"weightMinor\": 0," +
"\t\"gearingMajor\": 1," +
"\t\"gearingMinor\": 0," +
"\t\"lockedInEvent\": false," +
"\t\"state\": 1," +
"\t\"dateStateChanged\": \"2017-10-20T09:36:05.419Z\"," +
"\t\"racesTilService\": 8," +
"\t\"serviceCompletesAt\": \"2017-10-20T09:36:05.419Z\"," +
"\t\"fuseCompletesAt\": \"2017-10-20T09:36:05.419Z\"," +
"\t\"holdExpiresAt\": \"2017-10-20T09:36:05.419Z\"," +
"\t\"fusing\": 0," +
"\t\"cardWins\": 0," +
"\t\"cardLosses\": 0," +
"\t\"cardDraws\": 0" +
"}, {" +
"\t\"cardRecordId\": \"3c194822-1178-48e9-b516-cec6e9a5b82d\"," +
"\t\"cardId\": \"5e200173-60ea-415f-bd43-443dcd658fc1\"," +
"\t\"engineMajor\": 1," +
"\t\"engineMinor\": 3," +
"\t\"chassisMajor\": 3," +
"\t\"chassisMinor\": 1," +
"\t\"weightMajor\": 3," +
"\t\"weightMinor\": 0," +
"\t\"gearingMajor\": 1," +
"\t\"gearingMinor\": 0," +
"\t\"lockedInEvent\": false," +
"\t\"state\": 1," +
"\t\"dateStateChanged\": \"2017-10-20T09:36:05.419Z\"," +
"\t\"racesTilService\": 8," +
"\t\"serviceCompletesAt\": \"2017-10-20T09:36:05.419Z\"," +
"\t\"fuseCompletesAt\": \"2017-10-20T09:36:05.419Z\"," +
"\t\"holdExpiresAt\": \"2017-10-20T09:36:05.419Z\"," +
"\t\"fusing\": 0," +
"\t\"cardWins\": 0," +
"\t\"cardLosses\": 0," +
"\t\"cardDraws\": 0" +
"}, {" +
"\t\"cardRecordId\": \"3c194822-1178-48e9-b516-cec6e9a5b82d\"," +
"\t\"cardId\": \"40ea41cb-fc50-4921-afe1-621ada20517e\"," +
"\t\"engineMajor\": 1," +
"\t\"engineMinor\": 3," +
"\t\"chassisMajor\": 1," +
"\t\"chassisMinor\": 1," +
"\t\"weightMajor\": 1," +
"\t\"weightMinor\": 0," +
"\t\"gearingMajor\": 1," +
"\t\"gearingMinor\": 0," +
"\t\"lockedInEvent\": false," +
"\t\"state\": 1," +
"\t\"dateStateChanged\": \"2017-10-20T09:36:05.419Z\"," +
"\t\"racesTilService\": 8," +
"\t\"serviceCompletesAt\": \"2017-10-20T09:36:05.419Z\"," +
"\t\"fuseCompletesAt\": \"2017-10-20T09:36:05.419Z\"," +
"\t\"holdExpiresAt\": \"2017-10-20T09:36:05.419Z\"," +
"\t\"fusing\": 0," +
"\t\"cardWins\": 0," +
"\t\"cardLosses\": 0," +
"\t\"cardDraws\": 0" +
"}, {" +
"\t\"cardRecordId\": \"3c194822-1178-48e9-b516-cec6e9a5b82d\"," +
"\t\"cardId\": \"127e776a-3fad-4dfc-ab64-2a037398c662\"," +
"\t\"engineMajor\": 1," +
"\t\"engineMinor\": 0," +
"\t\"chassisMajor\": 3," +
"\t\"chassisMinor\": 0," +
"\t\"weightMajor\": 1," +
"\t\"weightMinor\": 2," +
"\t\"gearingMajor\": 1," +
"\t\"gearingMinor\": 0," +
"\t\"lockedInEvent\": false," +
"\t\"state\": 1," +
"\t\"dateStateChanged\": \"2017-10-20T09:36:05.419Z\"," +
"\t\"racesTilService\": 8," +
"\t\"serviceCompletesAt\": \"2017-10-20T09:36:05.419Z\"," +
"\t\"fuseCompletesAt\": \"2017-10-20T09:36:05.419Z\"," +
"\t\"holdExpiresAt\": \"2017-10-20T09:36:05.419Z\"," +
"\t\"fusing\": 0," +
"\t\"cardWins\": 0," +
"\t\"cardLosses\": 0," +
"\t\"cardDraws\": 0" +
"}, {" +
"\t\"cardRecordId\": \"3c194822-1178-48e9-b516-cec6e9a5b82d\"," +
"\t\"cardId\": \"c421ce0f-6f5f-4718-b00b-821f95a844d9\"," +
"\t\"engineMajor\": 2," +
"\t\"engineMinor\": 2," +
"\t\"chassisMajor\": 1," +
"\t\"chassisMinor\": 0," +
"\t\"weightMajor\": 2," +
"\t\"weightMinor\": 0," +
"\t\"gearingMajor\": 1," +
"\t\"gearingMinor\": 0," +
"\t\"lockedInEvent\": false," +
"\t\"state\": 1," +
"\t\"dateStateChanged\": \"2017-10-20T09:36:05.419Z\"," +
"\t\"racesTilService\": 8," +
"\t\"serviceCompletesAt\": \"2017-10-20T09:36:05.419Z\"," +
"\t\"fuseCompletesAt\": \"2017-10-20T09:36:05.419Z\"," +
"\t\"holdExpiresAt\": \"2017-10-20T09:36:05.419Z\"," +
"\t\"fusing\": 0," +
"\t\"cardWins\": 0," +
"\t\"cardLosses\": 0," +
"\t\"cardDraws\": 0" +
"}, {" +
"\t\"cardRecordId\": \"3c194822-1178-48e9-b516-cec6e9a5b82d\"," +
"\t\"cardId\": \"f6187361-d559-4944-a321-4d1fb8fb2ea9\"," +
"\t\"engineMajor\": 3," +
"\t\"engineMinor\": 3," +
"\t\"chassisMajor\": 1," +
"\t\"chassisMinor\": 2," +
"\t\"weightMajor\": 1," +
"\t\"weightMinor\": 0," +
"\t\"gearingMajor\": 1," +
"\t\"gearingMinor\": 0," +
"\t\"lockedInEvent\": false," +
"\t\"state\": 1," +
"\t\"dateStateChanged\": \"2017-10-20T09:36:05.419Z\"," +
"\t\"racesTilService\": 8," +
"\t\"serviceCompletesAt\": \"2017-10-20T09:36:05.419Z\"," +
"\t\"fuseCompletesAt\": \"2017-10-20T09:36:05.419Z\"," +
"\t\"holdExpiresAt\": \"2017-10-20T09:36:05.419Z\"," +
"\t\"fusing\": 0," +
"\t\"cardWins\": 0," +
"\t\"cardLosses\": 0," +
"\t\"cardDraws\": 0" +
"}, {" +
"\t\"cardRecordId\": \"3c194822-1178-48e9-b516-cec6e9a5b82d\"," +
"\t\"cardId\": \"293b1d4f-11a3-489a-8864-8efb88b2b0ee\"," +
"\t\"engineMajor\": 1," +
"\t\"engineMinor\": 0," +
"\t\"chassisMajor\": 2," +
"\t\"chassisMinor\": 2," +
"\t\"weightMajor\": 1," +
"\t\"weightMinor\": 0," +
"\t\"gearingMajor\": 1," +
"\t\"gearingMinor\": 0," +
"\t\"lockedInEvent\": false," +
"\t\"state\": 1," +
"\t\"dateStateChanged\": \"2017-10-20T09:36:05.419Z\"," +
"\t\"racesTilService\": 8," +
"\t\"serviceCompletesAt\": \"2017-10-20T09:36:05.419Z\"," +
"\t\"fuseCompletesAt\": \"2017-10-20T09:36:05.419Z\"," +
"\t\"holdExpiresAt\": \"2017-10-20T09:36:05.419Z\"," +
"\t\"fusing\": 0," +
"\t\"cardWins\": 0," +
"\t\"cardLosses\": 0," +
"\t\"cardDraws\": 0" +
"}, {" +
"\t\"cardRecordId\": \"3c194822-1178-48e9-b516-cec6e9a5b82d\"," +
"\t\"cardId\": \"f1c480b2-2714-4fbd-9f9e-45f2e6bd843e\"," +
"\t\"engineMajor\": 1," +
"\t\"engineMinor\": 0," +
"\t\"chassisMajor\": 3," +
"\t\"chassisMinor\": 1," +
"\t\"weightMajor\": 3," +
"\t\"weightMinor\": 2," +
"\t\"gearingMajor\": 1," +
"\t\"gearingMinor\": 0," +
"\t\"lockedInEvent\": false," +
"\t\"state\": 1," +
"\t\"dateStateChanged\": \"2017-10-20T09:36:05.419Z\"," +
"\t\"racesTilService\": 8," +
"\t\"serviceCompletesAt\": \"2017-10-20T09:36:05.419Z\"," +
"\t\"fuseCompletesAt\": \"2017-10-20T09:36:05.419Z\"," +
"\t\"holdExpiresAt\": \"2017-10-20T09:36:05.419Z\"," +
"\t\"fusing\": 0," +
"\t\"cardWins\": 0," +
"\t\"cardLosses\": 0," +
"\t\"cardDraws\": 0" +
"}, {" +
"\t\"cardRecordId\": \"3c194822-1178-48e9-b516-cec6e9a5b82d\"," +
"\t\"cardId\": \"1617cbd0-a343-438d-b8eb-90c61ade5c25\"," +
"\t\"engineMajor\": 1," +
"\t\"engineMinor\": 0," +
"\t\"chassisMajor\": 1," +
"\t\"chassisMinor\": 3," +
"\t\"weightMajor\": 1," +
"\t\"weightMinor\": 0," +
"\t\"gearingMajor\": 1," +
"\t\"gearingMinor\": 0," +
"\t\"lockedInEvent\": false," +
"\t\"state\": 1," +
"\t\"dateStateChanged\": \"2017-10-20T09:36:05.419Z\"," +
"\t\"racesTilService\": 8," +
"\t\"serviceCompletesAt\": \"2017-10-20T09:36:05.419Z\"," +
"\t\"fuseCompletesAt\": \"2017-10-20T09:36:05.419Z\"," +
"\t\"holdExpiresAt\": \"2017-10-20T09:36:05.419Z\"," +
"\t\"fusing\": 0," +
"\t\"cardWins\": 0," +
"\t\"cardLosses\": 0," +
"\t\"cardDraws\": 0" +
"}, {" +
"\t\"cardRecordId\": \"3c194822-1178-48e9-b516-cec6e9a5b82d\"," +
"\t\"cardId\": \"325572cc-ed63-41ab-9555-ff941b216bf1\"," +
"\t\"engineMajor\": 1," +
"\t\"engineMinor\": 0," +
"\t\"chassisMajor\": 2," +
"\t\"chassisMinor\": 3," +
"\t\"weightMajor\": 1," +
"\t\"weightMinor\": 0," +
"\t\"gearingMajor\": 1," +
"\t\"gearingMinor\": 0," +
"\t\"lockedInEvent\": false," +
"\t\"state\": 1," +
"\t\"dateStateChanged\": \"2017-10-20T09:36:05.419Z\"," +
"\t\"racesTilService\": 8," +
"\t\"serviceCompletesAt\": \"2017-10-20T09:36:05.419Z\"," +
"\t\"fuseCompletesAt\": \"2017-10-20T09:36:05.419Z\"," +
"\t\"holdExpiresAt\": \"2017-10-20T09:36:05.419Z\"," +
"\t\"fusing\": 0," +
"\t\"cardWins\": 0," +
"\t\"cardLosses\": 0," +
"\t\"cardDraws\": 0" +
"}, {" +
"\t\"cardRecordId\": \"3c194822-1178-48e9-b516-cec6e9a5b82d\"," +
"\t\"cardId\": \"9ab358d1-3c97-4d60-936c-7f73a9102b29\"," +
"\t\"engineMajor\": 1," +
"\t\"engineMinor\": 0," +
"\t\"chassisMajor\": 1," +
"\t\"chassisMinor\": 3," +
"\t\"weightMajor\": 2," +
"\t\"weightMinor\": 0," +
"\t\"gearingMajor\": 1," +
"\t\"gearingMinor\": 0," +
"\t\"lockedInEvent\": false," +
"\t\"state\": 1," +
"\t\"dateStateChanged\": \"2017-10-20T09:36:05.419Z\"," +
"\t\"racesTilService\": 8," +
"\t\"serviceCompletesAt\": \"2017-10-20T09:36:05.419Z\"," +
"\t\"fuseCompletesAt\": \"2017-10-20T09:36:05.419Z\"," +
"\t\"holdExpiresAt\": \"2017-10-20T09:36:05.419Z\"," +
"\t\"fusing\": 0," +
"\t\"cardWins\": 0," +
"\t\"cardLosses\": 0," +
"\t\"cardDraws\": 0" +
"}, {" +
"\t\"cardRecordId\": \"3c194822-1178-48e9-b516-cec6e9a5b82d\"," +
"\t\"cardId\": \"c70ebf6f-d513-47af-b120-e6e5fb193da5\"," +
"\t\"engineMajor\": 1," +
"\t\"engineMinor\": 0," +
"\t\"chassisMajor\": 1," +
"\t\"chassisMinor\": 0," +
"\t\"weightMajor\": 3," +
"\t\"weightMinor\": 2," +
"\t\"gearingMajor\": 1," +
"\t\"gearingMinor\": 0," +
"\t\"lockedInEvent\": false," +
"\t\"state\": 1," +
"\t\"dateStateChanged\": \"2017-10-20T09:36:05.419Z\"," +
"\t\"racesTilService\": 8," +
"\t\"serviceCompletesAt\": \"2017-10-20T09:36:05.419Z\"," +
"\t\"fuseCompletesAt\": \"2017-10-20T09:36:05.419Z\"," +
"\t\"holdExpiresAt\": \"2017-10-20T09:36:05.419Z\"," +
"\t\"fusing\": 0," +
"\t\"cardWins\": 0," +
"\t\"cardLosses\": 0," +
"\t\"cardDraws\": 0" +
"}, {" +
"\t\"cardRecordId\": \"3c194822-1178-48e9-b516-cec6e9a5b82d\"," +
"\t\"cardId\": \"df20a89b-4990-41db-b564-498be62bfd3e\"," +
"\t\"engineMajor\": 1," +
"\t\"engineMinor\": 0," +
"\t\"chassisMajor\": 2," +
"\t\"chassisMinor\": 3," +
"\t\"weightMajor\": 2," +
"\t\"weightMinor\": 0," +
"\t\"gearingMajor\": 1," +
"\t\"gearingMinor\": 0," +
"\t\"lockedInEvent\": false," +
"\t\"state\": 1," +
"\t\"dateStateChanged\": \"2017-10-20T09:36:05.419Z\"," +
"\t\"racesTilService\": 8," +
"\t\"serviceCompletesAt\": \"2017-10-20T09:36:05.419Z\"," +
"\t\"fuseCompletesAt\": \"2017-10-20T09:36:05.419Z\"," +
"\t\"holdExpiresAt\": \"2017-10-20T09:36:05.419Z\"," +
"\t\"fusing\": 0," +
"\t\"cardWins\": 0," +
"\t\"cardLosses\": 0," +
"\t\"cardDraws\": 0" +
"}],\"numZones\": 2,\"eligibilityCardsRequired\": 1,\"prizes\": [{}, {}, {" +
"\t\"prizeType\": 1," +
"\t\"prizeValue\": 100}, {}, {" +
"\t\"prizeType\": 3," +
"\t\"prizeValue\": \"e60a2cf3-02a4-47d8-a9f4-ca0a225b4e55\"}, {}],\"zoneEligibility\": [{" +
"\t\"eligibilityCardGroupId\": \"443dc61d-548b-42fd-9fb7-4f393619a83d\", \"numEligibilityCardsRequired\" : 1," +
"\t\"targetRQ\": 100," +
"\t\"rqComparitor\": \"<\"}],\"numPrizes\": 0,\"eligibilityCardGroupId\": \"443dc61d-548b-42fd-9fb7-4f393619a83d\",\"ticketRefreshTime\": 60000,\"name\": \"Robinu00a0Test\",\"startDateTime\": \"2017-11-06T00:00:00.000Z\",\"endDateTime\": \"2017-12-29T00:00:00.000Z\",\"bonusPointRequirement\": \"443dc61d-548b-42fd-9fb7-4f393619a83d\",\"bonusPointMultiplier\": 130,\"description\": \"Testu00a0Desc\",\"packId\": \"1207e18a-8f82-4c5d-b54b-ff5f27f4c15f\",\"rqMin\": 60,\"rqMax\": 125,\"zoneSize\": 3,\"characterImage\": \"13_Japan_Tokyo\"}";

    /// <summary>
    /// One card record as a standalone JSON object, spread over continuation lines with space
    /// padding that JSON ignores. Its cardRecordId and cardId equal those of the first entry in the
    /// opponents array of ladderJsonPayload, so both payloads describe the same card. If either id
    /// is edited in one place, it must be edited in the other for the two to stay matched. The
    /// field set matches the opponent entries, so one record type can serve both payloads.
    /// </summary>
    public static string cardRecordJson = "{ \"cardRecordId\": \"3c194822-1178-48e9-b516-cec6e9a5b82d\"," +
    "            \"cardId\": \"14a4f67a-5a48-4d30-9620-6b88898152e8\"," +
    "            \"engineMajor\": 1," +
    "            \"engineMinor\": 2," +
    "            \"chassisMajor\": 2," +
    "            \"chassisMinor\": 0," +
    "            \"weightMajor\": 3," +
    "            \"weightMinor\": 3," +
    "            \"gearingMajor\": 1," +
    "            \"gearingMinor\": 0," +
    "            \"lockedInEvent\": false," +
    "            \"engineMajor\": 1," +
    "            \"engineMinor\": 0," +
    "            \"weightMajor\": 1," +
    "            \"weightMinor\": 0," +
    "            \"chassisMajor\": 1," +
    "            \"chassisMinor\": 0," +
    "            \"state\": 1," +
    "            \"dateStateChanged\": \"2017-10-20T09:36:05.419Z\"," +
    "            \"racesTilService\": 8," +
    "            \"serviceCompletesAt\": \"2017-10-20T09:36:05.419Z\"," +
    "            \"fuseCompletesAt\": \"2017-10-20T09:36:05.419Z\"," +
    "            \"holdExpiresAt\": \"2017-10-20T09:36:05.419Z\"," +
    "            \"fusing\": 0," +
    "            \"gearingMajor\": 1," +
    "            \"gearingMinor\": 0," +
    "            \"cardWins\": 0," +
    "            \"cardLosses\": 0," +
    "            \"cardDraws\": 0" +
    "        }";

    /// <summary>
    /// A compact JSON array of five card records with no whitespace between tokens. Each record has
    /// its own cardRecordId, but all five share one cardId and identical stat values (every major
    /// 1, every minor 0). This makes the array five separate records of the same card. Their keys
    /// come in a different order from the ladder opponents, which a standard JSON reader treats the
    /// same, since object member order carries no meaning.
    /// </summary>
    public static string cardRecordsJson = "[{\"cardRecordId\":\"3c194822-1178-48e9-b516-cec6e9a5b82d\",\"cardId\":\"0023ce9f-f176-4b5b-b2dd-caa6332d0c91\",\"lockedInEvent\":false,\"engineMajor\":1,\"engineMinor\":0,\"weightMajor\":1,\"weightMinor\":0,\"chassisMajor\":1,\"chassisMinor\":0,\"state\":1,\"dateStateChanged\":\"2017-10-20T09:36:05.419Z\",\"racesTilService\":8,\"serviceCompletesAt\":\"2017-10-20T09:36:05.419Z\",\"fuseCompletesAt\": \"2017-10-20T09:36:05.419Z\",\"holdExpiresAt\":\"2017-10-20T09:36:05.419Z\",\"fusing\":0,\"gearingMajor\":1,\"gearingMinor\":0,\"cardWins\":0,\"cardLosses\":0,\"cardDraws\":0},"+
        "{\"cardRecordId\":\"a4fd86cf-a4e0-4da6-8848-f04694ee969c\",\"cardId\":\"0023ce9f-f176-4b5b-b2dd-caa6332d0c91\",\"lockedInEvent\":false,\"engineMajor\":1,\"engineMinor\":0,\"weightMajor\":1,\"weightMinor\":0,\"chassisMajor\":1,\"chassisMinor\":0,\"state\":1,\"dateStateChanged\":\"2017-10-20T09:36:05.419Z\",\"racesTilService\":8,\"serviceCompletesAt\":\"2017-10-20T09:36:05.419Z\",\"fuseCompletesAt\": \"2017-10-20T09:36:05.419Z\",\"holdExpiresAt\":\"2017-10-20T09:36:05.419Z\",\"fusing\":0,\"gearingMajor\":1,\"gearingMinor\":0,\"cardWins\":0,\"cardLosses\":0,\"cardDraws\":0},"+
        "{\"cardRecordId\":\"ce436ddc-75eb-4f2b-bbc3-9d6b9720f8f3\",\"cardId\":\"0023ce9f-f176-4b5b-b2dd-caa6332d0c91\",\"lockedInEvent\":false,\"engineMajor\":1,\"engineMinor\":0,\"weightMajor\":1,\"weightMinor\":0,\"chassisMajor\":1,\"chassisMinor\":0,\"state\":1,\"dateStateChanged\":\"2017-10-20T09:36:05.419Z\",\"racesTilService\":8,\"serviceCompletesAt\":\"2017-10-20T09:36:05.419Z\",\"fuseCompletesAt\": \"2017-10-20T09:36:05.419Z\",\"holdExpiresAt\":\"2017-10-20T09:36:05.419Z\",\"fusing\":0,\"gearingMajor\":1,\"gearingMinor\":0,\"cardWins\":0,\"cardLosses\":0,\"cardDraws\":0},"+
        "{\"cardRecordId\":\"d6fbe235-1603-4b27-9a3f-d54a76758467\",\"cardId\":\"0023ce9f-f176-4b5b-b2dd-caa6332d0c91\",\"lockedInEvent\":false,\"engineMajor\":1,\"engineMinor\":0,\"weightMajor\":1,\"weightMinor\":0,\"chassisMajor\":1,\"chassisMinor\":0,\"state\":1,\"dateStateChanged\":\"2017-10-20T09:36:05.419Z\",\"racesTilService\":8,\"serviceCompletesAt\":\"2017-10-20T09:36:05.419Z\",\"fuseCompletesAt\": \"2017-10-20T09:36:05.419Z\",\"holdExpiresAt\":\"2017-10-20T09:36:05.419Z\",\"fusing\":0,\"gearingMajor\":1,\"gearingMinor\":0,\"cardWins\":0,\"cardLosses\":0,\"cardDraws\":0},"+
        "{\"cardRecordId\":\"11c24ff4-ff82-4fbf-bccd-ff1865382036\",\"cardId\":\"0023ce9f-f176-4b5b-b2dd-caa6332d0c91\",\"lockedInEvent\":false,\"engineMajor\":1,\"engineMinor\":0,\"weightMajor\":1,\"weightMinor\":0,\"chassisMajor\":1,\"chassisMinor\":0,\"state\":1,\"dateStateChanged\":\"2017-10-20T09:36:05.419Z\",\"racesTilService\":8,\"serviceCompletesAt\":\"2017-10-20T09:36:05.419Z\",\"fuseCompletesAt\": \"2017-10-20T09:36:05.419Z\",\"holdExpiresAt\":\"2017-10-20T09:36:05.419Z\",\"fusing\":0,\"gearingMajor\":1,\"gearingMinor\":0,\"cardWins\":0,\"cardLosses\":0,\"cardDraws\":0}]";
}
