/*
 * Reads and writes message rows through the MessageBoardEntities context: a page of messages
 * sorted by score, a newly posted message, and the total message count. Each method creates its
 * own context and disposes it before returning.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MessageBoard.DAL
{
    public static class MessagesDAL
    {
        public static List<Message> GetMessagesForPage(int pageNumber = 1,
            int elementsPerPage = 5)
        {
            // page Number starts from 1
            var skipElements = (pageNumber - 1)*elementsPerPage;
            using (var dbContext = new MessageBoardEntities())
            {
                // Sorting by score comes before Skip and Take, so paging follows vote order. For
                // example, page 3 with 5 per page skips 10 and returns the 11th to 15th messages.
                var query = dbContext.Messages.OrderByDescending(x => x.VotesCount)
                    .Skip(skipElements)
                    .Take(elementsPerPage);
                return query.ToList();
            }
        }

        public static void PostMessage(string author, string text)
        {
            if (string.IsNullOrWhiteSpace(author))
            {
                throw new ArgumentException("Author cannot be null or empty");
            }

            if (string.IsNullOrWhiteSpace(text))
            {
                throw new ArgumentException("Text cannot be null or empty");
            }
            using (var dbContext = new MessageBoardEntities())
            {
                // VotesCount is not set here, so a new message starts with a score of 0.
                dbContext.Messages.AddObject(new Message
                {
                    Author = author,
                    Text = text,
                    PostTime = DateTime.Now
                });
                dbContext.SaveChanges();
            }
        }

        public static int GetMessageCount()
        {
            using (var dbContext = new MessageBoardEntities())
            {
                return dbContext.Messages.Count();
            }
        }
    }
}
