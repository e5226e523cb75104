/*
 * Holds the user, password, questions and answers behind several input requests. Update validates
 * the questions, forces the answer list to the same length, and turns nulls into empty strings,
 * storing both lists as read-only collections. Readers can therefore index Answers by question
 * position and test lengths without null checks.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace DorraBex.Security.Login.Workflow
{
    class RequestData
    {
        private string user;
        private string password;
        private ReadOnlyCollection<string> answers;
        private ReadOnlyCollection<string> questions;

        public RequestData(string user, string password, IList<string> questions, IList<string> answers)
        {
            this.Update(user, password, questions, answers);
        }

        public void Update(string user, string password, IList<string> questions, IList<string> answers)
        {
            // Questions are checked and rewrapped only when a different list is passed. Passing
            // back the current Questions collection keeps it unchanged.
            if (this.questions==null || !object.ReferenceEquals(this.Questions,questions))
            {
                if (questions==null)
                {
                    // Null questions become an empty list, so such a request has zero questions
                    // and zero answers.
                    questions=new string[0];
                }
                else
                {
                    for (int idx = 0; idx<questions.Count; idx++)
                    {
                        string question = questions[idx];
                        if (question==null)
                        {
                            throw new ArgumentException(string.Format("The question at index {0:d} is invalid, value cannot be a null reference.", idx), "questions");
                        }
                        // Only a trimmed copy is tested. A question of "  " is rejected, while "
                        // Pet? " is stored untrimmed.
                        question=question.Trim();
                        if (question.Length==0)
                        {
                            throw new ArgumentException(string.Format("The question at index {0:d} is invalid, value cannot empty.", idx), "questions");
                        }
                    }
                }
                this.questions=new ReadOnlyCollection<string>(questions);
            }
            // Null answers are always allowed. Otherwise the counts must match, so three questions
            // with two answers throw.
            if ((answers!=null) && (answers.Count!=questions.Count))
            {
                throw new ArgumentException("The number of supplied answers must match the number of supplied questions.", "answers");
            }
            if (this.answers==null || !object.ReferenceEquals(this.answers,answers))
            {
                IList<string> tmpAnswers = new List<string>(questions.Count);
                if (answers==null)
                {
                    // With null answers each question gets an empty answer, so three questions
                    // give three empty strings.
                    for (int idx = 0; idx<questions.Count; idx++)
                    {
                        tmpAnswers.Add(string.Empty);
                    }
                }
                else
                {
                    for (int idx = 0; idx<answers.Count; idx++)
                    {
                        string answer = answers[idx];
                        if (answer==null)
                        {
                            // Null entries become empty strings, which callers read as no answer.
                            tmpAnswers.Add(string.Empty);
                        }
                        else
                        {
                            tmpAnswers.Add(answer);
                        }
                    }
                }
                this.answers=new ReadOnlyCollection<string>(tmpAnswers);
            }
            // After Update, user and password are never null.
            this.user=(user!=null)?user:string.Empty;
            this.password=(password!=null)?password:string.Empty; 

        }

        public string User
        {
            get {return user;}
        }

        public string Password
        {
            get {return password;}
        }

        public ReadOnlyCollection<string> Questions
        {
            get {return questions;}
        }

        public ReadOnlyCollection<string> Answers
        {
            get {return answers;}
        }

    }
}
