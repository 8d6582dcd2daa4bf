/*
 * Runs the data-access layer once from start to finish. It posts two messages and takes their ids
 * from the first page of two. It casts three up-votes from two addresses, switches one vote to
 * down and prints the score returned. It then prints every message with its score, followed by the
 * total count.
 */
using System;
using System.Linq;
using MessageBoard.DAL;

namespace MessageBoard.Example
{
    static class Program
    {
        static void Main()
        {
            MessagesDAL.PostMessage("alice", "Hello, board!");
            MessagesDAL.PostMessage("bob", "Second post.");
            var ids = MessagesDAL.GetMessagesForPage(1, 2).Select(m => m.Id).ToList();
            VotesDAL.VoteUp(ids[0], "10.0.0.1");
            VotesDAL.VoteUp(ids[0], "10.0.0.2");
            VotesDAL.VoteUp(ids[1], "10.0.0.1");
            Console.WriteLine("Score after switching a vote to down: {0}", VotesDAL.VoteDown(ids[1], "10.0.0.1"));

            foreach (var message in MessagesDAL.GetMessagesForPage())
            {
                Console.WriteLine("{0,4}  {1}: {2}", message.VotesCount, message.Author, message.Text);
            }
            Console.WriteLine("{0} messages", MessagesDAL.GetMessageCount());
        }
    }
}
