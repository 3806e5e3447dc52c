<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="zookbinders.aspx.cs" Inherits="Partner.zookbinders" %>
