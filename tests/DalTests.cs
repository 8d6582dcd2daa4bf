/*
 * These xUnit tests check the message and vote data-access methods against the database. Tests
 * post messages through MessagesDAL.PostMessage and cast votes through VotesDAL. They then check
 * the scores returned, page contents, counts and vote rows. Parallel runs are turned off because
 * every test truncates and fills the same tables.
 */
using System;
using System.Linq;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MessageBoard.DAL.Tests
{
    public class DalTests
    {
        public DalTests()
        {
            // xUnit builds a new instance for each test, so this truncation runs before every
            // test.
            new MessageBoardEntities().ExecuteStoreCommand("TRUNCATE \"Votes\", \"Messages\"");
        }

        static int Post(string author)
        {
            MessagesDAL.PostMessage(author, "text of " + author);
            // The id is found by author, so the authors posted within one test must differ, or
            // Single throws.
            return new MessageBoardEntities().Messages.Single(m => m.Author == author).Id;
        }

        static int VoteCount()
        {
            // Counting rows lets a test tell a repeated vote that leaves one row from one that
            // adds a row.
            return new MessageBoardEntities().Votes.Count();
        }

        [Fact]
        public void PostMessage_StoresAuthorAndTextWithZeroScore()
        {
            MessagesDAL.PostMessage("alice", "hello");

            var message = MessagesDAL.GetMessagesForPage().Single();
            Assert.Equal("alice", message.Author);
            Assert.Equal("hello", message.Text);
            Assert.Equal(0, message.VotesCount);
        }

        [Fact]
        public void GetMessageCount_CountsAllMessages()
        {
            Post("a");
            Post("b");
            Post("c");

            Assert.Equal(3, MessagesDAL.GetMessageCount());
        }

        [Fact]
        public void GetMessagesForPage_OrdersByScoreAndPageTwoHoldsTheRest()
        {
            var low = Post("low");
            var high = Post("high");
            var middle = Post("middle");
            // Scores become low -1, high 2 and middle 1. With a page size of 2, page 1 must hold
            // high then middle, and page 2 only low.
            VotesDAL.VoteDown(low, "1");
            VotesDAL.VoteUp(high, "1");
            VotesDAL.VoteUp(high, "2");
            VotesDAL.VoteUp(middle, "1");

            Assert.Equal(new[] { "high", "middle" }, MessagesDAL.GetMessagesForPage(1, 2).Select(m => m.Author));
            Assert.Equal(new[] { "low" }, MessagesDAL.GetMessagesForPage(2, 2).Select(m => m.Author));
        }

        [Fact]
        public void VoteUpAndDown_ReturnTheSavedScore()
        {
            var id = Post("alice");

            // Each vote returns the new score: the first voter up gives 1, a second voter up gives
            // 2, and a third voter down gives 1. The stored VotesCount must match the last score
            // returned.
            Assert.Equal(1, VotesDAL.VoteUp(id, "10.0.0.1"));
            Assert.Equal(2, VotesDAL.VoteUp(id, "10.0.0.2"));
            Assert.Equal(1, VotesDAL.VoteDown(id, "10.0.0.3"));
            Assert.Equal(1, MessagesDAL.GetMessagesForPage().Single().VotesCount);
        }

        [Fact]
        public void PostMessage_RejectsBlankAuthorOrTextAndWritesNothing()
        {
            // A whitespace-only author and a null text are both rejected. The count of 0 shows
            // that nothing was written before the check.
            Assert.Throws<ArgumentException>(() => MessagesDAL.PostMessage(" ", "text"));
            Assert.Throws<ArgumentException>(() => MessagesDAL.PostMessage("alice", null));

            Assert.Equal(0, MessagesDAL.GetMessageCount());
        }

        [Fact]
        public void Vote_RepeatedLeavesScoreAndSwitchedMovesItByTwo()
        {
            var id = Post("alice");
            VotesDAL.VoteUp(id, "10.0.0.1");

            // Votes from one address: repeating up keeps 1, switching to down moves the score by
            // two to -1, repeating down keeps -1, and switching back gives 1. A single vote row
            // remains throughout.
            Assert.Equal(1, VotesDAL.VoteUp(id, "10.0.0.1"));
            Assert.Equal(-1, VotesDAL.VoteDown(id, "10.0.0.1"));
            Assert.Equal(-1, VotesDAL.VoteDown(id, "10.0.0.1"));
            Assert.Equal(1, VotesDAL.VoteUp(id, "10.0.0.1"));
            Assert.Equal(1, VoteCount());
        }

        [Fact]
        public void Vote_UnknownMessageIdThrowsAndWritesNothing()
        {
            var id = Post("alice");

            // Only one message exists, so id + 1 names no row. xUnit's Assert.Throws matches the
            // exact type, so the failure must be a plain Exception and not a subclass.
            Assert.Throws<Exception>(() => VotesDAL.VoteUp(id + 1, "10.0.0.1"));

            Assert.Equal(0, VoteCount());
            Assert.Equal(0, MessagesDAL.GetMessagesForPage().Single().VotesCount);
        }
    }
}
