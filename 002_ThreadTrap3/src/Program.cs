/*
 * Starts one thread per customer to print an invoice line. Main builds four customers and passes
 * them to CreateAllInvoices, which stores each one in a single static field and then starts a
 * thread on SendCustomerInvoice. That method takes no argument and reads the customer back from
 * the field.
 */
using System;
using System.Collections.Generic;

using System.Threading;

namespace ThreadTrap3
{
    class Program
    {
        static void Main(string[] args)
        {
            //create some customers
            List<Customer> customers = new List<Customer>() {
                new Customer()
                {
                    Name = "fred",
                    CustomerEmail = "customer.one@mail.example",
                    InvoiceNo = 1
                },
                new Customer()
                {
                    Name = "sam",
                    CustomerEmail = "customer.two@mail.example",
                    InvoiceNo = 2
                },
                new Customer()
                {
                    Name = "john",
                    CustomerEmail = "customer.three@mail.example",
                    InvoiceNo = 3
                },
                new Customer()
                {
                    Name = "ted",
                    CustomerEmail = "customer.four@mail.example",
                    InvoiceNo = 4
                }
            };

            // Returns once every thread is started, without waiting for any of them to finish.
            InvoiceThread.CreateAllInvoices(customers);
            // Blocks until a line is entered, holding the console open while the threads print.
            Console.ReadLine();
        }
    }
    //class to run invoice delivery in seperate thread
    public class InvoiceThread
    {
        /// <summary>
        /// One value shared by the loop and every thread, overwritten on each iteration.
        /// </summary>
        private static Customer currentCustomer;

        public static void CreateAllInvoices(List<Customer> customers)
        {
            //loop though list until we have sent all the customer invoices
            foreach (var c in customers)
            {
                currentCustomer = c;
                // ThreadStart takes no parameter, so the customer reaches the thread only through
                // currentCustomer.
                Thread t = new Thread(new ThreadStart(SendCustomerInvoice));
                t.Start();
            }

        }
        private static void SendCustomerInvoice()
        {
            // Reads currentCustomer when this thread runs, not when the thread was created.
            Console.WriteLine("Send invoice {0}, to Customer {1}", currentCustomer.InvoiceNo.ToString(),
                                                        currentCustomer.Name);
        }
    }

    public class Customer
    {
        public string Name { get; set; }
        public string CustomerEmail { get; set; }
        public int InvoiceNo { get; set; }

    }

}
