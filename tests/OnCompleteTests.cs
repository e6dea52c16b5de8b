/*
 * Drives each OnComplete class directly: a test sets the game's callbacks, feeds a reply string to
 * a Get method, and checks what reached the callbacks. Replies with non-ASCII text go through
 * Native first, so they arrive in the byte form the dispatcher expects. Shared reply constants and
 * Assert helpers let the nearby friends and users tests, and the several list tests, check the
 * same expected values. Later tests pin edge cases: error replies, malformed or empty input, an
 * exception thrown inside a callback, and case-sensitive booleans.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Xunit;

public class OnCompleteTests
{
	/// <summary>
	/// This is not JSON: a Users:: section holds comma-joined user objects, then start, count and
	/// total each appear as {name::value}. Age is quoted, yet AssertUsers expects an int, so "25"
	/// must become 25.
	/// </summary>
	const string NearbyReply = "{Users::{\"id\":\"1\",\"nickname\":\"张三\",\"age\":\"25\"},{\"id\":\"2\",\"nickname\":\"b\",\"age\":\"30\"}},{start::1},{count::2},{total::5}";
	/// <summary>
	/// Three score objects joined by commas with no enclosing brackets; AssertScores expects the
	/// items in this order.
	/// </summary>
	const string ScoreList = "{\"userId\":\"a\",\"score\":30,\"rank\":1},{\"userId\":\"b\",\"score\":20,\"rank\":2},{\"userId\":\"c\",\"score\":10,\"rank\":3}";
	/// <summary>
	/// The same bracketless list shape for leaderboards; the first title is non-ASCII, so the tests
	/// pass this through Native.
	/// </summary>
	const string BoardList = "{\"id\":\"1\",\"title\":\"张三\"},{\"id\":\"2\",\"title\":\"b\"},{\"id\":\"3\",\"title\":\"c\"}";

	// The native side hands its reply over as UTF-8 bytes, one char a byte.
	static string Native(string text)
	{
		// This is the inverse of MobageDispatcher.UTF8ToUnicode. Latin1 maps each byte to the char
		// of the same value, so a three-byte UTF-8 character becomes three chars below 256, which
		// the dispatcher casts back to bytes.
		return Encoding.Latin1.GetString(Encoding.UTF8.GetBytes(text));
	}

	/// <summary>
	/// Shared by the nearby friends and nearby users tests, which feed the same NearbyReply; it
	/// also checks the paging numbers that reach the second callback argument.
	/// </summary>
	static void AssertUsers(List<MobageCNLBSUser> users, MobageResult result)
	{
		Assert.Equal(2, users.Count);
		Assert.Equal(("1", "张三", 25), (users[0].id, users[0].nickname, users[0].age));
		Assert.Equal(("2", "b", 30), (users[1].id, users[1].nickname, users[1].age));
		// These values come from the {start::1},{count::2},{total::5} parts of NearbyReply.
		Assert.Equal((1, 2, 5), (result.start, result.count, result.total));
	}

	static void AssertScores(List<MobageLeaderboardTopScore> scores)
	{
		// Order matters: items must arrive in reply order, for example ranks 1, 2, 3.
		Assert.Equal(new[] { "a", "b", "c" }, scores.ConvertAll(s => s.userId));
		Assert.Equal(new[] { 30, 20, 10 }, scores.ConvertAll(s => s.score));
		Assert.Equal(new[] { 1, 2, 3 }, scores.ConvertAll(s => s.rank));
	}

	static void AssertBoards(List<MobageLeaderboardResponse> boards)
	{
		Assert.Equal(new[] { "1", "2", "3" }, boards.ConvertAll(b => b.id));
		// The non-ASCII title only matches if the reply was decoded from its byte form.
		Assert.Equal(new[] { "张三", "b", "c" }, boards.ConvertAll(b => b.title));
	}

	[Fact]
	public void AddDashBoardDismissCallsOnDis()
	{
		var c = new AddDashBoardCallBackLib.OnComplete();
		string called = null;
		c.SetDismissCallBack(() => called = "dismiss");
		// The error callback is set too, so taking the wrong path would leave "error" in called.
		c.SetErrorCallBack(e => called = "error");
		// The dismiss reply carries no data, so an empty string is enough.
		c.GetonDismiss("");
		Assert.Equal("dismiss", called);
	}

	[Fact]
	public void BalanceButtonPassesRawText()
	{
		var c = new BalanceButtonCallBackLib.OnComplete();
		string got = null;
		c.SetSuccessCallBack(s => got = s);
		// The reply reaches the callback untouched and is not parsed as JSON.
		c.GetonSuccess("{\"balance\":100}");
		Assert.Equal("{\"balance\":100}", got);
	}

	[Fact]
	public void BankInventryParsesItem()
	{
		var c = new BankInventryCallBackLib.OnComplete();
		MobageItemData got = null;
		c.SetSuccessCallBack(i => got = i);
		// MobageItemData has no price field; the parse must skip that key without failing.
		c.GetonSuccess("{\"id\":\"i1\",\"name\":\"Sword\",\"price\":5}");
		Assert.Equal(("i1", "Sword"), (got.id, got.name));
	}

	[Fact]
	public void BankTranCmpParsesTransaction()
	{
		var c = new BankTranCmpCallBackLib.OnComplete();
		MobageTransaction got = null;
		c.SetSuccessCallBack(t => got = t);
		c.GetonSuccess("{\"id\":\"t1\",\"comment\":\"done\"}");
		Assert.Equal(("t1", "done"), (got.id, got.comment));
	}

	[Fact]
	public void GetLocationSplitsCommaFields()
	{
		var c = new GetLocationCallBackLib.OnComplete();
		List<string> got = null;
		c.SetSuccessCallBack(l => got = l);
		// The fields are comma-separated and the last one is non-ASCII, so it must be decoded from
		// its byte form.
		c.GetonSuccess(Native("35.6,139.7,东京"));
		Assert.Equal(new[] { "35.6", "139.7", "东京" }, got);
	}

	[Fact]
	public void GetNearbyFriendsParsesUsersAndResult()
	{
		var c = new GetNearbyFriendsCallBackLib.OnComplete();
		int calls = 0;
		// calls counts invocations, so the test fails if the success callback never runs or runs
		// twice.
		c.SetSuccessCallBack((u, r) => { AssertUsers(u, r); calls++; });
		c.GetonSuccess(Native(NearbyReply));
		Assert.Equal(1, calls);
	}

	[Fact]
	public void GetNearbyUsersParsesUsersAndResult()
	{
		var c = new GetNearbyUsersCallBackLib.OnComplete();
		int calls = 0;
		c.SetSuccessCallBack((u, r) => { AssertUsers(u, r); calls++; });
		c.GetonSuccess(Native(NearbyReply));
		Assert.Equal(1, calls);
	}

	[Fact]
	public void LeaderboardDeleteCurrentUserScoreCallsSuccess()
	{
		var c = new LeaderboardDeleteCurrentUserScoreCallBackLib.OnComplete();
		string called = null;
		c.SetSuccessCallBack(() => called = "success");
		c.SetErrorCallBack(e => called = "error");
		// The callback takes no arguments, so the reply text "ok" only selects the success path.
		c.GetonSuccess("ok");
		Assert.Equal("success", called);
	}

	[Fact]
	public void LeaderboardGetFriendsScoresListParsesEveryItem()
	{
		var c = new LeaderboardGetFriendsScoresListCallBackLib.OnComplete();
		List<MobageLeaderboardTopScore> got = null;
		c.SetSuccessCallBack(l => got = l);
		// The friends and top-score lists share the ScoreList format and its assertions.
		c.GetonSuccess(Native(ScoreList));
		AssertScores(got);
	}

	[Fact]
	public void LeaderboardGetScoreParsesScore()
	{
		var c = new LeaderboardGetScoreCallBackLib.OnComplete();
		MobageLeaderboardTopScore got = null;
		c.SetSuccessCallBack(s => got = s);
		c.GetonSuccess("{\"userId\":\"u1\",\"score\":42,\"rank\":3}");
		Assert.Equal(("u1", 42, 3), (got.userId, got.score, got.rank));
	}

	[Fact]
	public void LeaderboardGetTopScoresListParsesEveryItem()
	{
		var c = new LeaderboardGetTopScoresListCallBackLib.OnComplete();
		List<MobageLeaderboardTopScore> got = null;
		c.SetSuccessCallBack(l => got = l);
		c.GetonSuccess(Native(ScoreList));
		AssertScores(got);
	}

	[Fact]
	public void LeaderboardUpdateCurrentUserScoreParsesScore()
	{
		var c = new LeaderboardUpdateCurrentUserScoreCallBackLib.OnComplete();
		MobageLeaderboardTopScore got = null;
		c.SetSuccessCallBack(s => got = s);
		c.GetonSuccess("{\"userId\":\"u2\",\"score\":7,\"rank\":9}");
		Assert.Equal(("u2", 7, 9), (got.userId, got.score, got.rank));
	}

	[Fact]
	public void LogoutCallsSuccessOrCancel()
	{
		var c = new LogoutCallBackLib.OnComplete();
		var called = new List<string>();
		c.SetSuccessCallBack(() => called.Add("success"));
		c.SetCancelCallBack(() => called.Add("cancel"));
		c.GetonSuccess("");
		// Each Get method fires only its own callback, so called records them in call order.
		c.GetonCancel("");
		Assert.Equal(new[] { "success", "cancel" }, called);
	}

	[Fact]
	public void MarketCodePassesInt()
	{
		var c = new MarketCodeCallBackLib.OnComplete();
		int got = -1;
		c.SetMarketCodeCallBack(m => got = m);
		// The market code arrives as an int rather than text, so no parsing is involved.
		c.GetMarketCode(2);
		Assert.Equal(2, got);
	}

	[Fact]
	public void OnGetAllLeaderboardsParsesEveryItem()
	{
		var c = new OnGetAllLeaderboardsCallBackLib.OnComplete();
		List<MobageLeaderboardResponse> got = null;
		c.SetSuccessCallBack(l => got = l);
		// The all-leaderboards and leaderboards lists share BoardList and AssertBoards.
		c.GetonSuccess(Native(BoardList));
		AssertBoards(got);
	}

	[Fact]
	public void OnGetLeaderboardParsesLeaderboard()
	{
		var c = new OnGetLeaderboardCallBackLib.OnComplete();
		MobageLeaderboardResponse got = null;
		c.SetSuccessCallBack(b => got = b);
		c.GetonSuccess("{\"id\":\"lb1\",\"title\":\"Weekly\"}");
		Assert.Equal(("lb1", "Weekly"), (got.id, got.title));
	}

	[Fact]
	public void OnGetLeaderboardsParsesEveryItem()
	{
		var c = new OnGetLeaderboardsCallBackLib.OnComplete();
		List<MobageLeaderboardResponse> got = null;
		c.SetSuccessCallBack(l => got = l);
		c.GetonSuccess(Native(BoardList));
		AssertBoards(got);
	}

	[Fact]
	public void OnGetMobageVendorIdokPassesRawText()
	{
		var c = new OnGetMobageVendorIdokCallBackLib.OnComplete();
		string got = null;
		c.SetSuccessCallBack(s => got = s);
		// The vendor id text passes through unchanged.
		c.GetonSuccess("vendor-123");
		Assert.Equal("vendor-123", got);
	}

	[Fact]
	public void OpenActivityFeedsWithoutUICallsSuccess()
	{
		var c = new OpenActivityFeedsWithoutUICallBackLib.OnComplete();
		string called = null;
		c.SetSuccessCallBack(() => called = "success");
		c.SetErrorCallBack(e => called = "error");
		c.GetonSuccess("");
		Assert.Equal("success", called);
	}

	[Fact]
	public void RemoteNotificationGetEnableReadsTrue()
	{
		var c = new RemoteNotificationGetEnableCallBackLib.OnComplete();
		bool? got = null;
		c.SetSuccessCallBack(b => got = b);
		// Lower-case "true" gives true; the capital-T test further down covers the other case.
		c.GetonSuccess("true");
		Assert.True(got);
	}

	[Fact]
	public void RemoteNotificationHandlerParsesPayload()
	{
		var c = new RemoteNotificationHandlerCallBackLib.OnComplete();
		MobageRemoteNotificationPayload got = null;
		c.SetSuccessCallBack(p => got = p);
		c.GetonSuccess("{\"message\":\"hello\"}");
		Assert.Equal("hello", got.message);
	}

	[Fact]
	public void RemoteNotificationSendParsesResponse()
	{
		var c = new RemoteNotificationSendCallBackLib.OnComplete();
		MobageRemoteNotificationResponse got = null;
		c.SetSuccessCallBack(r => got = r);
		// The nested payload object maps onto the MobageRemoteNotificationPayload field inside the
		// response.
		c.GetonSuccess("{\"id\":\"n1\",\"payload\":{\"message\":\"hi\"}}");
		Assert.Equal(("n1", "hi"), (got.id, got.payload.message));
	}

	[Fact]
	public void RemoteNotificationSetEnableCallsSuccess()
	{
		var c = new RemoteNotificationSetEnableCallBackLib.OnComplete();
		string called = null;
		c.SetSuccessCallBack(() => called = "success");
		c.SetErrorCallBack(e => called = "error");
		c.GetonSuccess("");
		Assert.Equal("success", called);
	}

	[Fact]
	public void TextdataCreateEntriesParsesNonAsciiText()
	{
		var c = new TextdataCreateEntriesCallBackLib.OnComplete();
		MobageText got = null;
		c.SetSuccessCallBack(t => got = t);
		// The whole JSON object is in byte form, and data must come back as the original non-ASCII
		// text.
		c.GetonSuccess(Native("{\"id\":\"e1\",\"data\":\"张三\"}"));
		Assert.Equal(("e1", "张三"), (got.id, got.data));
	}

	[Fact]
	public void TextdataGetEntriesParsesEveryEntry()
	{
		var c = new TextdataGetEntriesCallBackLib.OnComplete();
		List<MobageText> got = null;
		c.SetSuccessCallBack(l => got = l);
		// Each entry is prefixed by entry:: with no separator between entries, so three markers
		// give three items.
		c.GetonSuccess(Native("entry::{\"id\":\"1\",\"data\":\"张三\"}entry::{\"id\":\"2\",\"data\":\"b\"}entry::{\"id\":\"3\",\"data\":\"c\"}"));
		Assert.Equal(new[] { "1", "2", "3" }, got.ConvertAll(t => t.id));
		Assert.Equal(new[] { "张三", "b", "c" }, got.ConvertAll(t => t.data));
	}

	[Fact]
	public void TextdataUpdateEntriesCallsSuccess()
	{
		var c = new TextdataUpdateEntriesCallBackLib.OnComplete();
		string called = null;
		c.SetSuccessCallBack(() => called = "success");
		c.SetErrorCallBack(e => called = "error");
		// This Get method takes no reply argument at all.
		c.GetonSuccess();
		Assert.Equal("success", called);
	}

	[Fact]
	public void UpdateLBSSplitsCommaFields()
	{
		var c = new UpdateLBSCallBackLib.OnComplete();
		List<string> got = null;
		c.SetSuccessCallBack(l => got = l);
		// The leading "ok" is kept as the first list item rather than being dropped.
		c.GetonSuccess(Native("ok,35.6,139.7"));
		Assert.Equal(new[] { "ok", "35.6", "139.7" }, got);
	}

	[Fact]
	public void ErrorReplyGivesCodeAndDescription()
	{
		var c = new GetNearbyUsersCallBackLib.OnComplete();
		MobageError got = null;
		c.SetErrorCallBack(e => got = e);
		// A JSON error reply maps straight onto MobageError's code and description.
		c.GetonError("{\"code\":404,\"description\":\"Not found\"}");
		Assert.Equal((404, "Not found"), (got.code, got.description));
	}

	[Fact]
	public void NonJsonErrorReplyGives500()
	{
		var c = new BankInventryCallBackLib.OnComplete();
		MobageError got = null;
		c.SetErrorCallBack(e => got = e);
		// A reply that is not JSON still reaches the error callback, with code 500 and the fixed
		// text "Internal error.".
		c.GetonError("oops");
		Assert.Equal((500, "Internal error."), (got.code, got.description));
	}

	[Fact]
	public void BankTranCmpSerializeErrorBecomesComment()
	{
		var c = new BankTranCmpCallBackLib.OnComplete();
		MobageTransaction got = null;
		c.SetSuccessCallBack(t => got = t);
		// This exact text arrives in comment, with id left null, instead of failing the parse.
		c.GetonSuccess("json serialize error:");
		Assert.Equal((null, "json serialize error:"), (got.id, got.comment));
	}

	[Fact]
	public void BadSuccessReplyGoesToErrorAs500OrArrivesDefaultBuilt()
	{
		var score = new LeaderboardGetScoreCallBackLib.OnComplete();
		var send = new RemoteNotificationSendCallBackLib.OnComplete();
		var errors = new List<int>();
		// Assert.Fail makes any success call fail the test, so only the error path may run.
		score.SetSuccessCallBack(s => Assert.Fail("onSuccess must not be called"));
		score.SetErrorCallBack(e => errors.Add(e.code));
		send.SetSuccessCallBack(r => Assert.Fail("onSuccess must not be called"));
		send.SetErrorCallBack(e => errors.Add(e.code));
		score.GetonSuccess("oops");
		send.GetonSuccess("oops");
		// Both failed parses become error callbacks with code 500, in call order.
		Assert.Equal(new[] { 500, 500 }, errors);

		var handler = new RemoteNotificationHandlerCallBackLib.OnComplete();
		MobageRemoteNotificationPayload got = null;
		handler.SetSuccessCallBack(p => got = p);
		// Here a bad reply still reaches success, with a default-built payload whose message is
		// null.
		handler.GetonSuccess("oops");
		Assert.Null(got.message);
	}

	[Fact]
	public void VendorIdSuccessCallbackExceptionBecomes500()
	{
		var c = new OnGetMobageVendorIdokCallBackLib.OnComplete();
		MobageError got = null;
		// An exception from the game's own success callback is caught and reported to the error
		// callback as 500.
		c.SetSuccessCallBack(s => throw new InvalidOperationException());
		c.SetErrorCallBack(e => got = e);
		c.GetonSuccess("vendor-123");
		Assert.Equal((500, "Internal error."), (got.code, got.description));
	}

	[Fact]
	public void RemoteNotificationGetEnableReadsCapitalTrueAsFalse()
	{
		var c = new RemoteNotificationGetEnableCallBackLib.OnComplete();
		bool? got = null;
		c.SetSuccessCallBack(b => got = b);
		// The comparison is case-sensitive, so "True" yields false.
		c.GetonSuccess("True");
		Assert.False(got);
	}

	[Fact]
	public void ShortRepliesGiveEmptyLists()
	{
		var location = new GetLocationCallBackLib.OnComplete();
		List<string> fields = null;
		location.SetSuccessCallBack(l => fields = l);
		// Two characters with no comma give an empty list, not a one-item list.
		location.GetonSuccess("ab");
		Assert.Empty(fields);

		var texts = new TextdataGetEntriesCallBackLib.OnComplete();
		var counts = new List<int>();
		texts.SetSuccessCallBack(l => counts.Add(l.Count));
		texts.GetonSuccess("entry::");
		// A marker with nothing after it, and a reply with no marker, both give an empty list
		// rather than null, since Count is read.
		texts.GetonSuccess("no marker in this reply");
		Assert.Equal(new[] { 0, 0 }, counts);

		var boards = new OnGetLeaderboardsCallBackLib.OnComplete();
		List<MobageLeaderboardResponse> got = null;
		boards.SetSuccessCallBack(l => got = l);
		// An empty reply still calls success, with an empty, non-null list.
		boards.GetonSuccess("");
		Assert.Empty(got);
	}

	[Fact]
	public void OneItemLeaderboardList()
	{
		var c = new LeaderboardGetTopScoresListCallBackLib.OnComplete();
		List<MobageLeaderboardTopScore> got = null;
		c.SetSuccessCallBack(l => got = l);
		// A single object with no commas is still read as a one-item list.
		c.GetonSuccess("{\"userId\":\"a\",\"score\":30,\"rank\":1}");
		Assert.Equal(("a", 30, 1), (got[0].userId, got[0].score, got[0].rank));
		Assert.Single(got);
	}

	[Fact]
	public void EmptyUsersAndNumbersGiveEmptyListAndZeros()
	{
		var c = new GetNearbyUsersCallBackLib.OnComplete();
		List<MobageCNLBSUser> users = null;
		MobageResult result = null;
		c.SetSuccessCallBack((u, r) => { users = u; result = r; });
		// Empty sections give an empty users list and leave start, count and total at zero.
		c.GetonSuccess("{Users::},{start::},{count::},{total::}");
		Assert.Empty(users);
		Assert.Equal((0, 0, 0), (result.start, result.count, result.total));
	}
}
