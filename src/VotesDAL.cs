/*
 * Records at most one vote per message and voter IP, and keeps the message's VotesCount equal to
 * the net score. VoteUp and VoteDown both go through Vote, which does its reads and writes inside
 * one transaction and returns the new score.
 */
using System;
using System.Linq;

namespace MessageBoard.DAL
{
    public static class VotesDAL
    {
        private static int Vote(int messageId, string voterIp, bool positive)
        {
            using (var context = new MessageBoardEntities())
            {
                // The connection is opened here so that the transaction, the queries and
                // SaveChanges all run on this one connection.
                context.Connection.Open();
                using (var transaction = context.Connection.BeginTransaction())
                {
                    // Locks the message's row until the commit, so that simultaneous votes on it
                    // read and write its score one after another.
                    context.ExecuteStoreCommand("UPDATE \"Messages\" SET \"VotesCount\" = \"VotesCount\" WHERE \"Id\" = {0}", messageId);
                    var message = context.Messages.FirstOrDefault(x => x.Id == messageId);
                    if (message == null)
                    {
                        // The exception leaves the transaction uncommitted, so no vote is stored
                        // for an unknown id.
                        throw new Exception("Invalid message id.");
                    }
                    // MessageId and VoterIP together form the vote's key, so a repeat vote from
                    // the same IP updates the existing row.
                    var vote = context.Votes.FirstOrDefault(x => x.MessageId == messageId && x.VoterIP == voterIp);
                    if (vote == null)
                    {
                        context.Votes.AddObject(new Vote
                        {
                            MessageId = messageId,
                            Positive = positive,
                            VoterIP = voterIp,
                            VoteTime = DateTime.Now
                        });
                        if (positive)
                        {
                            message.VotesCount++;
                        }
                        else
                        {
                            message.VotesCount--;
                        }
                    }
                    else
                    {
                        // Switching direction moves the score by two, because it undoes the old
                        // vote and applies the new one. For example, a score of 5 that includes
                        // this IP's up vote becomes 3 after a down vote. Repeating the same vote
                        // leaves the score unchanged.
                        if (vote.Positive != positive)
                        {
                            if (positive)
                            {
                                message.VotesCount += 2;
                            }
                            else
                            {
                                message.VotesCount -= 2;
                            }
                        }
                        vote.Positive = positive;
                    }
                    // Saving comes before the commit so that the new vote and the new score are
                    // written inside the transaction.
                    context.SaveChanges();
                    transaction.Commit();
                    return message.VotesCount;
                }
            }
        }

        public static int VoteUp(int messageId, string voterIp)
        {
            return Vote(messageId, voterIp, true);
        }

        public static int VoteDown(int messageId, string voterIp)
        {
            return Vote(messageId, voterIp, false);
        }
    }
}
